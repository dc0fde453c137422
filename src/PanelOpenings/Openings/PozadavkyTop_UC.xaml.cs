using System;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelOpenings.Openings
{
    public partial class PozadavkyTop_UC : UserControl
    {
        /// <summary>
        /// Raised by the Katalog button; the subscriber does the work.
        /// </summary>
        public event EventHandler onCreateAll;

        public PozadavkyTop_UC()
        {
            InitializeComponent();
        }

        private void btnCreateAll_Click(object sender, RoutedEventArgs e)
        {
            this.onCreateAll(this, new EventArgs());
        }
    }
}
