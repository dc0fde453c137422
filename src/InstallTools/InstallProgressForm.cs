using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InstallTools
{
    /// <summary>
    /// Fixed-size dialog holding only a progress bar, centred on screen. Callers drive it through
    /// the public progressBar1 field.
    /// </summary>
    internal class InstallProgressForm : Form
    {
        private Container components = null;
        public ProgressBar progressBar1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstallProgressForm()
        {
            RuntimeSupport.Loader.Initialize();

            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            RuntimeSupport.Loader.Initialize();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(0, 72);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(344, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // SelectTheme
            // 
            this.AutoScaleBaseSize = new Size(6, 15);
            this.ClientSize = new Size(344, 95);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SelectTheme";
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Instalace";
            this.ResumeLayout(false);
        }


        static InstallProgressForm() { RuntimeSupport.Loader.Initialize(); }
    }
}
