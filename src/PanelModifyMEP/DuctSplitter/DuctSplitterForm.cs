using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  /// <summary>
  /// The form raises split instead of acting itself, so the command owns the Revit work. The dialog
  /// stays open for repeated splits until Close.
  /// </summary>
  public class DuctSplitterForm : Form
  {
    public bool zleva;
    private IContainer components;
    private Label label1;
    private TextBox _txtRectDelka;
    private Button btnGenerate;
    private Label lblError;
    private Label label3;
    private TextBox _txtRoundDelka;
    private Label label4;
    private TextBox _txtPipeDelka;
    private Label label2;
    private Label label5;
    private Label label6;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel3;
    private Button btn_Close;
    private RadioButton rbut_start;
    private RadioButton rbut_konec;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EventHandler splitHandler;

    public event EventHandler split
    {
      [MethodImpl(MethodImplOptions.NoInlining)] add
      {
        this.splitHandler = (EventHandler) Delegate.Combine((Delegate) this.splitHandler, (Delegate) value);
      }
      [MethodImpl(MethodImplOptions.NoInlining)] remove
      {
        this.splitHandler = (EventHandler) Delegate.Remove((Delegate) this.splitHandler, (Delegate) value);
      }
    }

    public TextBox txtRectDelka
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._txtRectDelka;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._txtRectDelka = value;
    }

    public TextBox txtRoundDelka
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._txtRoundDelka;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._txtRoundDelka = value;
    }

    public TextBox txtPipeDelka
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._txtPipeDelka;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._txtPipeDelka = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DuctSplitterForm()
    {
      this.InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SettingsForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      // Cancelling suppresses the help-cursor mode that HelpButton would otherwise start.
      e.Cancel = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnGenerate_Click(object sender, EventArgs e)
    {
      // With no subscriber the click does nothing, and zleva keeps its previous value.
      if (this.splitHandler == null)
        return;
      // The handler reads zleva, so it must be set before split is raised. It is true when "From
      // start" is checked.
      this.zleva = this.rbut_start.Checked;
      this.splitHandler((object) this, (EventArgs) null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btn_Close_Click(object sender, EventArgs e) => this.Close();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      this.label1 = new Label();
      this._txtRectDelka = new TextBox();
      this.btnGenerate = new Button();
      this.lblError = new Label();
      this.label3 = new Label();
      this._txtRoundDelka = new TextBox();
      this.label4 = new Label();
      this._txtPipeDelka = new TextBox();
      this.label2 = new Label();
      this.label5 = new Label();
      this.label6 = new Label();
      this.tableLayoutPanel2 = new TableLayoutPanel();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.tableLayoutPanel3 = new TableLayoutPanel();
      this.btn_Close = new Button();
      this.rbut_start = new RadioButton();
      this.rbut_konec = new RadioButton();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.SuspendLayout();
      // label1
      this.label1.Anchor = AnchorStyles.Left;
      this.label1.AutoSize = true;
      this.label1.Name = "label1";
      this.label1.Text = "Rectangular duct:";
      // _txtRectDelka
      this._txtRectDelka.Dock = DockStyle.Fill;
      this._txtRectDelka.Name = "_txtRectDelka";
      this._txtRectDelka.TabIndex = 0;
      // label2
      this.label2.Anchor = AnchorStyles.Left;
      this.label2.AutoSize = true;
      this.label2.Name = "label2";
      this.label2.Text = "mm";
      // label3
      this.label3.Anchor = AnchorStyles.Left;
      this.label3.AutoSize = true;
      this.label3.Name = "label3";
      this.label3.Text = "Round duct:";
      // _txtRoundDelka
      this._txtRoundDelka.Dock = DockStyle.Fill;
      this._txtRoundDelka.Name = "_txtRoundDelka";
      this._txtRoundDelka.TabIndex = 1;
      // label5
      this.label5.Anchor = AnchorStyles.Left;
      this.label5.AutoSize = true;
      this.label5.Name = "label5";
      this.label5.Text = "mm";
      // label4
      this.label4.Anchor = AnchorStyles.Left;
      this.label4.AutoSize = true;
      this.label4.Name = "label4";
      this.label4.Text = "Pipe:";
      // _txtPipeDelka
      this._txtPipeDelka.Dock = DockStyle.Fill;
      this._txtPipeDelka.Name = "_txtPipeDelka";
      this._txtPipeDelka.TabIndex = 2;
      // label6
      this.label6.Anchor = AnchorStyles.Left;
      this.label6.AutoSize = true;
      this.label6.Name = "label6";
      this.label6.Text = "mm";
      // tableLayoutPanel1
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
      this.tableLayoutPanel1.Controls.Add((Control) this.label1, 0, 0);
      this.tableLayoutPanel1.Controls.Add((Control) this._txtRectDelka, 1, 0);
      this.tableLayoutPanel1.Controls.Add((Control) this.label2, 2, 0);
      this.tableLayoutPanel1.Controls.Add((Control) this.label3, 0, 1);
      this.tableLayoutPanel1.Controls.Add((Control) this._txtRoundDelka, 1, 1);
      this.tableLayoutPanel1.Controls.Add((Control) this.label5, 2, 1);
      this.tableLayoutPanel1.Controls.Add((Control) this.label4, 0, 2);
      this.tableLayoutPanel1.Controls.Add((Control) this._txtPipeDelka, 1, 2);
      this.tableLayoutPanel1.Controls.Add((Control) this.label6, 2, 2);
      this.tableLayoutPanel1.Location = new Point(12, 12);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      this.tableLayoutPanel1.Size = new Size(300, 90);
      this.tableLayoutPanel1.TabIndex = 0;
      // rbut_start
      this.rbut_start.AutoSize = true;
      this.rbut_start.Checked = true;
      this.rbut_start.Name = "rbut_start";
      this.rbut_start.TabIndex = 0;
      this.rbut_start.TabStop = true;
      this.rbut_start.Text = "From start";
      // rbut_konec
      this.rbut_konec.AutoSize = true;
      this.rbut_konec.Name = "rbut_konec";
      this.rbut_konec.TabIndex = 1;
      this.rbut_konec.Text = "From end";
      // tableLayoutPanel2
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel2.Controls.Add((Control) this.rbut_start, 0, 0);
      this.tableLayoutPanel2.Controls.Add((Control) this.rbut_konec, 1, 0);
      this.tableLayoutPanel2.Location = new Point(12, 108);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new Size(300, 30);
      this.tableLayoutPanel2.TabIndex = 1;
      // lblError
      this.lblError.ForeColor = Color.Red;
      this.lblError.Location = new Point(12, 144);
      this.lblError.Name = "lblError";
      this.lblError.Size = new Size(300, 20);
      this.lblError.Text = "";
      // btnGenerate
      this.btnGenerate.Dock = DockStyle.Fill;
      this.btnGenerate.Name = "btnGenerate";
      this.btnGenerate.TabIndex = 0;
      this.btnGenerate.Text = "Split";
      this.btnGenerate.UseVisualStyleBackColor = true;
      this.btnGenerate.Click += new EventHandler(this.btnGenerate_Click);
      // btn_Close
      this.btn_Close.Dock = DockStyle.Fill;
      this.btn_Close.Name = "btn_Close";
      this.btn_Close.TabIndex = 1;
      this.btn_Close.Text = "Close";
      this.btn_Close.UseVisualStyleBackColor = true;
      this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
      // tableLayoutPanel3
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel3.Controls.Add((Control) this.btnGenerate, 0, 0);
      this.tableLayoutPanel3.Controls.Add((Control) this.btn_Close, 1, 0);
      this.tableLayoutPanel3.Location = new Point(12, 170);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new Size(300, 32);
      this.tableLayoutPanel3.TabIndex = 2;
      // DuctSplitterForm
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(324, 214);
      this.Controls.Add((Control) this.tableLayoutPanel1);
      this.Controls.Add((Control) this.tableLayoutPanel2);
      this.Controls.Add((Control) this.lblError);
      this.Controls.Add((Control) this.tableLayoutPanel3);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (DuctSplitterForm);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Duct splitter";
      this.HelpButtonClicked += new CancelEventHandler(this.SettingsForm_HelpButtonClicked);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
