/*
 * Edits the schedule font sizes and the sheet table offset of the LegendCommandForm passed to the
 * constructor. Save checks each text box with IsTextValueDouble and writes the parsed values into
 * the parent's properties only after every check passes, then disposes the form. Close disposes it
 * without writing anything.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using GroupBox = System.Windows.Forms.GroupBox;
using Label = System.Windows.Forms.Label;

namespace RevitTools.PanelLegends.TypeLegend
{
  public class OptionsForm : Form
  {
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel2;
    private Button btn_Save;
    private Button btn_Close;
    private GroupBox gb_SheetSettings;
    private TableLayoutPanel tableLayoutPanel4;
    private GroupBox gb_TableSettings;
    private TableLayoutPanel tableLayoutPanel5;
    private TextBox tb_CellFontSize;
    private TextBox tb_ColumnFontSize;
    private Label LabelScheduleTitleFontSize;
    private Label LabelScheduleColumnFontSize;
    private Label LabelScheduleCellFontSize;
    private TextBox tb_TitleFontSize;
    private TextBox tb_OffsetY;
    private TextBox tb_OffsetX;
    private Label LabelSheetTableOffsetX;
    private Label LabelSheetTableOffsetY;

    public LegendCommandForm ParentWindow { get; private set; }

    public OptionsForm(LegendCommandForm parent)
    {
      this.ParentWindow = parent;
      this.InitializeComponent();
    }

    /// <summary>
    /// Normalises the box text in place: commas become dots, then it parses with the invariant
    /// culture. A value that fails to parse, or is zero or less when mustBeAboveZero is set, is
    /// routed through the throw into the catch. There the box is focused, tinted light coral and
    /// false is returned. On success the tint is reset to white, so "12,5" is left as "12.5" and
    /// passes.
    /// </summary>
    public bool IsTextValueDouble(TextBox box, bool mustBeAboveZero)
    {
      try
      {
        box.Text = box.Text.Replace(",", ".");
        double result;
        if (!double.TryParse(box.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) || mustBeAboveZero && result <= 0.0)
          throw new Exception();
        box.BackColor = System.Drawing.Color.White;
        return true;
      }
      catch
      {
        box.Focus();
        box.BackColor = System.Drawing.Color.LightCoral;
        return false;
      }
    }

    private void btn_Save_Click(object sender, EventArgs e)
    {
      try
      {
        // Checks run in on-screen order and stop at the first bad box. That box stays highlighted,
        // and its message (font size or offset) reaches the catch below, so the form stays open.
        if (!this.IsTextValueDouble(this.tb_TitleFontSize, false))
          throw new Exception(Localization.ErrorValidationFontSize);
        if (!this.IsTextValueDouble(this.tb_ColumnFontSize, false))
          throw new Exception(Localization.ErrorValidationFontSize);
        if (!this.IsTextValueDouble(this.tb_CellFontSize, false))
          throw new Exception(Localization.ErrorValidationFontSize);
        if (!this.IsTextValueDouble(this.tb_OffsetX, false))
          throw new Exception(Localization.ErrorValidationOffset);
        if (!this.IsTextValueDouble(this.tb_OffsetY, false))
          throw new Exception(Localization.ErrorValidationOffset);
        // Font texts keep only digits and dots before conversion, so a minus sign is dropped and
        // "-2.5" is stored as 2.5.
        this.ParentWindow.ScheduleHeaderFontSize = Convert.ToDouble(Regex.Replace(this.tb_TitleFontSize.Text, "[^.0-9]", ""), CultureInfo.InvariantCulture);
        this.ParentWindow.ScheduleColumnFontSize = Convert.ToDouble(Regex.Replace(this.tb_ColumnFontSize.Text, "[^.0-9]", ""), CultureInfo.InvariantCulture);
        this.ParentWindow.ScheduleCellFontSize = Convert.ToDouble(Regex.Replace(this.tb_CellFontSize.Text, "[^.0-9]", ""), CultureInfo.InvariantCulture);
        // Offset texts also keep the minus sign, so negative X and Y values survive.
        this.ParentWindow.SheetTableOffset = new System.Windows.Point(Convert.ToDouble(Regex.Replace(this.tb_OffsetX.Text, "[^.0-9-]", ""), CultureInfo.InvariantCulture), Convert.ToDouble(Regex.Replace(this.tb_OffsetY.Text, "[^.0-9-]", ""), CultureInfo.InvariantCulture));
        this.Dispose();
      }
      catch (Exception ex)
      {
        // Shows the save error caption, a blank line, then the validation or conversion message
        // wrapped in ">> <<".
        MessageBox.Show(string.Format("{0}:{1}{1}>> {2} <<", Localization.Error_SaveSettings, Environment.NewLine, ex.Message), Localization.PreferencesErrorPluginName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void btn_Close_Click(object sender, EventArgs e) => this.Dispose();

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.btn_Close = new Button();
      this.btn_Save = new Button();
      this.LabelScheduleTitleFontSize = new Label();
      this.LabelScheduleColumnFontSize = new Label();
      this.LabelScheduleCellFontSize = new Label();
      this.gb_SheetSettings = new GroupBox();
      this.tableLayoutPanel4 = new TableLayoutPanel();
      this.tb_TitleFontSize = new TextBox();
      this.gb_TableSettings = new GroupBox();
      this.tableLayoutPanel5 = new TableLayoutPanel();
      this.tb_CellFontSize = new TextBox();
      this.tb_ColumnFontSize = new TextBox();
      this.tb_OffsetY = new TextBox();
      this.tb_OffsetX = new TextBox();
      this.LabelSheetTableOffsetX = new Label();
      this.LabelSheetTableOffsetY = new Label();
      this.tableLayoutPanel3 = new TableLayoutPanel();
      this.tableLayoutPanel2 = new TableLayoutPanel();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.gb_SheetSettings.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.gb_TableSettings.SuspendLayout();
      this.tableLayoutPanel5.SuspendLayout();
      this.SuspendLayout();
      this.tableLayoutPanel2.Controls.Add(this.btn_Save, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.btn_Close, 1, 0);
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel1.Controls.Add(this.LabelSheetTableOffsetY, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.LabelSheetTableOffsetX, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.tb_OffsetY, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.tb_OffsetX, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.gb_TableSettings, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.gb_SheetSettings, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 8;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 3.703704f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 3.703704f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 40.74074f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 7.407407f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 7.407407f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 14.81481f));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(211, 209);
      this.tableLayoutPanel1.TabIndex = 0;
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110f));
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
      this.tableLayoutPanel3.RowCount = 2;
      this.tableLayoutPanel3.Size = new System.Drawing.Size(204, 23);
      this.tableLayoutPanel3.TabIndex = 18;
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel2.Dock = DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 185);
      this.tableLayoutPanel2.Margin = new Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(211, 24);
      this.tableLayoutPanel2.TabIndex = 6;
      this.btn_Close.Dock = DockStyle.Fill;
      this.btn_Close.DialogResult = DialogResult.Cancel;
      this.btn_Close.Location = new System.Drawing.Point(108, 1);
      this.btn_Close.Margin = new Padding(8, 1, 8, 1);
      this.btn_Close.Name = "btn_Close";
      this.btn_Close.Size = new System.Drawing.Size(97, 22);
      this.btn_Close.TabIndex = 1;
      this.btn_Close.Text = "btn_Close";
      this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
      this.btn_Save.Dock = DockStyle.Fill;
      this.btn_Save.Location = new System.Drawing.Point(8, 1);
      this.btn_Save.Margin = new Padding(8, 1, 8, 1);
      this.btn_Save.Name = "btn_Save";
      this.btn_Save.Size = new System.Drawing.Size(97, 22);
      this.btn_Save.TabIndex = 0;
      this.btn_Save.Text = "btn_Save";
      this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
      this.LabelScheduleTitleFontSize.Anchor = AnchorStyles.Left;
      this.LabelScheduleTitleFontSize.AutoSize = true;
      this.LabelScheduleTitleFontSize.BorderStyle = BorderStyle.FixedSingle;
      this.LabelScheduleTitleFontSize.Location = new System.Drawing.Point(6, 2);
      this.LabelScheduleTitleFontSize.Margin = new Padding(8, 1, 8, 1);
      this.LabelScheduleTitleFontSize.Name = "LabelScheduleTitleFontSize";
      this.LabelScheduleTitleFontSize.Size = new System.Drawing.Size(93, 15);
      this.LabelScheduleTitleFontSize.TabIndex = 0;
      this.LabelScheduleTitleFontSize.Text = "LabelScheduleTitleFontSize";
      this.LabelScheduleColumnFontSize.Anchor = AnchorStyles.Left;
      this.LabelScheduleColumnFontSize.AutoSize = true;
      this.LabelScheduleColumnFontSize.BorderStyle = BorderStyle.FixedSingle;
      this.LabelScheduleColumnFontSize.Location = new System.Drawing.Point(1, 2);
      this.LabelScheduleColumnFontSize.Margin = new Padding(3, 1, 3, 1);
      this.LabelScheduleColumnFontSize.Name = "LabelScheduleColumnFontSize";
      this.LabelScheduleColumnFontSize.Size = new System.Drawing.Size(106, 15);
      this.LabelScheduleColumnFontSize.TabIndex = 1;
      this.LabelScheduleColumnFontSize.Text = "LabelScheduleColumnFontSize";
      this.LabelScheduleCellFontSize.Anchor = AnchorStyles.Left;
      this.LabelScheduleCellFontSize.AutoSize = true;
      this.LabelScheduleCellFontSize.BorderStyle = BorderStyle.FixedSingle;
      this.LabelScheduleCellFontSize.Location = new System.Drawing.Point(4, 2);
      this.LabelScheduleCellFontSize.Margin = new Padding(3, 1, 3, 1);
      this.LabelScheduleCellFontSize.Name = "LabelScheduleCellFontSize";
      this.LabelScheduleCellFontSize.Size = new System.Drawing.Size(95, 15);
      this.LabelScheduleCellFontSize.TabIndex = 2;
      this.LabelScheduleCellFontSize.Text = "LabelScheduleCellFontSize";
      this.gb_SheetSettings.Controls.Add(this.tableLayoutPanel4);
      this.tableLayoutPanel1.SetColumnSpan(this.gb_SheetSettings, 2);
      this.gb_SheetSettings.Dock = DockStyle.Fill;
      this.gb_SheetSettings.Location = new System.Drawing.Point(3, 26);
      this.gb_SheetSettings.Name = "gb_SheetSettings";
      this.gb_SheetSettings.Size = new System.Drawing.Size(205, 17);
      this.gb_SheetSettings.TabIndex = 2;
      this.gb_SheetSettings.TabStop = false;
      this.gb_SheetSettings.Text = "gb_SheetSettings";
      this.tableLayoutPanel4.ColumnCount = 1;
      this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel4.Controls.Add(this.tb_TitleFontSize, 0, 1);
      this.tableLayoutPanel4.Controls.Add(this.LabelScheduleTitleFontSize, 0, 0);
      this.tableLayoutPanel4.Dock = DockStyle.Fill;
      this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 17);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 2;
      this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(199, 32);
      this.tableLayoutPanel4.TabIndex = 14;
      this.tb_TitleFontSize.Dock = DockStyle.Fill;
      this.tb_TitleFontSize.Location = new System.Drawing.Point(3, 19);
      this.tb_TitleFontSize.Margin = new Padding(3, 2, 3, 2);
      this.tb_TitleFontSize.Name = "tb_TitleFontSize";
      this.tb_TitleFontSize.ReadOnly = true;
      this.tb_TitleFontSize.Size = new System.Drawing.Size(193, 20);
      this.tb_TitleFontSize.TabIndex = 0;
      this.gb_TableSettings.Controls.Add(this.tableLayoutPanel5);
      this.tableLayoutPanel1.SetColumnSpan(this.gb_TableSettings, 2);
      this.gb_TableSettings.Dock = DockStyle.Fill;
      this.gb_TableSettings.Location = new System.Drawing.Point(3, 46);
      this.gb_TableSettings.Name = "gb_TableSettings";
      this.gb_TableSettings.Size = new System.Drawing.Size(205, 85);
      this.gb_TableSettings.TabIndex = 26;
      this.gb_TableSettings.TabStop = false;
      this.gb_TableSettings.Text = "gb_TableSettings";
      this.tableLayoutPanel5.ColumnCount = 1;
      this.tableLayoutPanel5.Controls.Add(this.tb_ColumnFontSize, 0, 1);
      this.tableLayoutPanel5.Controls.Add(this.LabelScheduleColumnFontSize, 0, 0);
      this.tableLayoutPanel5.Controls.Add(this.LabelScheduleCellFontSize, 0, 2);
      this.tableLayoutPanel5.Controls.Add(this.tb_CellFontSize, 0, 3);
      this.tableLayoutPanel5.Dock = DockStyle.Fill;
      this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 17);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      this.tableLayoutPanel5.RowCount = 4;
      this.tableLayoutPanel5.Size = new System.Drawing.Size(199, 65);
      this.tableLayoutPanel5.TabIndex = 27;
      this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tb_CellFontSize.Dock = DockStyle.Fill;
      this.tb_CellFontSize.Location = new System.Drawing.Point(3, 47);
      this.tb_CellFontSize.Margin = new Padding(3, 1, 3, 1);
      this.tb_CellFontSize.Name = "tb_CellFontSize";
      this.tb_CellFontSize.ReadOnly = true;
      this.tb_CellFontSize.Size = new System.Drawing.Size(193, 20);
      this.tb_CellFontSize.TabIndex = 1;
      this.tb_ColumnFontSize.Dock = DockStyle.Fill;
      this.tb_ColumnFontSize.Location = new System.Drawing.Point(3, 24);
      this.tb_ColumnFontSize.Margin = new Padding(3, 1, 3, 1);
      this.tb_ColumnFontSize.Name = "tb_ColumnFontSize";
      this.tb_ColumnFontSize.ReadOnly = true;
      this.tb_ColumnFontSize.Size = new System.Drawing.Size(193, 20);
      this.tb_ColumnFontSize.TabIndex = 0;
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
      this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
      this.tb_OffsetY.Dock = DockStyle.Fill;
      this.tb_OffsetY.Location = new System.Drawing.Point(113, 154);
      this.tb_OffsetY.Name = "tb_OffsetY";
      this.tb_OffsetY.ReadOnly = true;
      this.tb_OffsetY.Size = new System.Drawing.Size(95, 23);
      this.tb_OffsetY.TabIndex = 29;
      this.tb_OffsetX.Dock = DockStyle.Fill;
      this.tb_OffsetX.Location = new System.Drawing.Point(113, 134);
      this.tb_OffsetX.Name = "tb_OffsetX";
      this.tb_OffsetX.ReadOnly = true;
      this.tb_OffsetX.Size = new System.Drawing.Size(95, 23);
      this.tb_OffsetX.TabIndex = 28;
      this.LabelSheetTableOffsetX.Anchor = AnchorStyles.Right;
      this.LabelSheetTableOffsetX.AutoSize = true;
      this.LabelSheetTableOffsetX.BorderStyle = BorderStyle.FixedSingle;
      this.LabelSheetTableOffsetX.Location = new System.Drawing.Point(10, 138);
      this.LabelSheetTableOffsetX.Margin = new Padding(3, 1, 3, 1);
      this.LabelSheetTableOffsetX.Name = "LabelSheetTableOffsetX";
      this.LabelSheetTableOffsetX.Size = new System.Drawing.Size(89, 15);
      this.LabelSheetTableOffsetX.TabIndex = 3;
      this.LabelSheetTableOffsetX.Text = "LabelSheetTableOffsetX";
      this.LabelSheetTableOffsetY.Anchor = AnchorStyles.Right;
      this.LabelSheetTableOffsetY.AutoSize = true;
      this.LabelSheetTableOffsetY.BorderStyle = BorderStyle.FixedSingle;
      this.LabelSheetTableOffsetY.Location = new System.Drawing.Point(10, 158);
      this.LabelSheetTableOffsetY.Margin = new Padding(3, 1, 3, 1);
      this.LabelSheetTableOffsetY.Name = "LabelSheetTableOffsetY";
      this.LabelSheetTableOffsetY.Size = new System.Drawing.Size(89, 15);
      this.LabelSheetTableOffsetY.TabIndex = 3;
      this.LabelSheetTableOffsetY.Text = "LabelSheetTableOffsetY";
      this.AcceptButton = this.btn_Save;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.AutoSize = true;
      this.CancelButton = this.btn_Close;
      this.ClientSize = new System.Drawing.Size(211, 209);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Icon = RevitTools.PanelLegends.Properties.Resources.Icon_LegendCreator;
      this.MinimumSize = new System.Drawing.Size(700, 450);
      this.Name = nameof (OptionsForm);
      this.ShowInTaskbar = false;
      this.Text = nameof (OptionsForm);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.gb_SheetSettings.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      this.gb_TableSettings.ResumeLayout(false);
      this.tableLayoutPanel5.ResumeLayout(false);
      this.tableLayoutPanel5.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
