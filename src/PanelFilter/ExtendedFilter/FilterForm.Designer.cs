namespace RevitTools.PanelFilter.ExtendedFilter;

public partial class FilterForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.rbtnSelection = new System.Windows.Forms.RadioButton();
        this.rbtnView = new System.Windows.Forms.RadioButton();
        this.rbtnProject = new System.Windows.Forms.RadioButton();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnUp = new System.Windows.Forms.Button();
        this.btnDown = new System.Windows.Forms.Button();
        this.lbOrder = new System.Windows.Forms.CheckedListBox();
        this.pg1 = new System.Windows.Forms.ProgressBar();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.cbGroupLevel1 = new System.Windows.Forms.CheckBox();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.Pouzit = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.Nazev = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Operator = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.Hodnota = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Jednotka = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.storageType = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.parID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.CiselnikHodnoty = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.btnFilterParameter = new System.Windows.Forms.Button();
        this.FilterTree = new System.Windows.Forms.TreeView();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        this.tbText = new System.Windows.Forms.Label();
        this.tbLink = new System.Windows.Forms.LinkLabel();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        this.tableLayoutPanel4.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox2
        // 
        this.tableLayoutPanel2.SetColumnSpan(this.groupBox2, 2);
        this.groupBox2.Controls.Add(this.rbtnProject);
        this.groupBox2.Controls.Add(this.rbtnView);
        this.groupBox2.Controls.Add(this.rbtnSelection);
        this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Text = Localization.filter_main;
        // 
        // rbtnProject
        // 
        this.rbtnProject.AutoSize = true;
        this.rbtnProject.Location = new System.Drawing.Point(10, 20);
        this.rbtnProject.Name = "rbtnProject";
        this.rbtnProject.Text = Localization.filter_main_project;
        this.rbtnProject.CheckedChanged += new System.EventHandler(this.rbtnProject_CheckedChanged);
        // 
        // rbtnView
        // 
        this.rbtnView.AutoSize = true;
        this.rbtnView.Location = new System.Drawing.Point(10, 45);
        this.rbtnView.Name = "rbtnView";
        this.rbtnView.Text = Localization.filter_main_view;
        this.rbtnView.CheckedChanged += new System.EventHandler(this.rbtnView_CheckedChanged);
        // 
        // rbtnSelection
        // 
        this.rbtnSelection.AutoSize = true;
        this.rbtnSelection.Location = new System.Drawing.Point(10, 70);
        this.rbtnSelection.Name = "rbtnSelection";
        this.rbtnSelection.Text = Localization.filter_main_selection;
        this.rbtnSelection.CheckedChanged += new System.EventHandler(this.rbtnSelection_CheckedChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.tableLayoutPanel2.SetColumnSpan(this.label1, 2);
        this.label1.Name = "label1";
        this.label1.Text = Localization.filter_main_groupby;
        // 
        // lbOrder
        // 
        this.tableLayoutPanel2.SetColumnSpan(this.lbOrder, 2);
        this.lbOrder.CheckOnClick = true;
        this.lbOrder.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbOrder.FormattingEnabled = true;
        this.lbOrder.Name = "lbOrder";
        this.lbOrder.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbOrder_ItemCheck);
        // 
        // btnUp
        // 
        this.btnUp.Dock = System.Windows.Forms.DockStyle.Fill;
        this.btnUp.Name = "btnUp";
        this.btnUp.Text = Localization.filter_main_up;
        this.btnUp.UseVisualStyleBackColor = true;
        this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
        // 
        // btnDown
        // 
        this.btnDown.Dock = System.Windows.Forms.DockStyle.Fill;
        this.btnDown.Name = "btnDown";
        this.btnDown.Text = Localization.filter_main_down;
        this.btnDown.UseVisualStyleBackColor = true;
        this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
        // 
        // cbGroupLevel1
        // 
        this.cbGroupLevel1.AutoSize = true;
        this.tableLayoutPanel2.SetColumnSpan(this.cbGroupLevel1, 2);
        this.cbGroupLevel1.Name = "cbGroupLevel1";
        this.cbGroupLevel1.Text = Localization.filter_grouplevel1;
        this.cbGroupLevel1.UseVisualStyleBackColor = true;
        // 
        // FilterTree
        // 
        this.FilterTree.CheckBoxes = true;
        this.FilterTree.Dock = System.Windows.Forms.DockStyle.Fill;
        this.FilterTree.Name = "FilterTree";
        this.FilterTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tw_AfterCheck);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Name = "label2";
        this.label2.Text = Localization.filter_main_description;
        // 
        // Pouzit
        // 
        this.Pouzit.HeaderText = Localization.filter_grid_Pouzit;
        this.Pouzit.Name = "Pouzit";
        this.Pouzit.Width = 50;
        // 
        // Nazev
        // 
        this.Nazev.HeaderText = Localization.filter_grid_Nazev;
        this.Nazev.Name = "Nazev";
        this.Nazev.ReadOnly = true;
        this.Nazev.Width = 180;
        // 
        // Operator
        // 
        this.Operator.HeaderText = Localization.filter_grid_Operator;
        this.Operator.Name = "Operator";
        this.Operator.Width = 110;
        // 
        // Hodnota
        // 
        this.Hodnota.HeaderText = Localization.filter_grid_Hodnota;
        this.Hodnota.Name = "Hodnota";
        this.Hodnota.Width = 140;
        // 
        // Jednotka
        // 
        this.Jednotka.HeaderText = Localization.filter_grid_Jednotka;
        this.Jednotka.Name = "Jednotka";
        this.Jednotka.ReadOnly = true;
        this.Jednotka.Width = 80;
        // 
        // storageType
        // 
        this.storageType.HeaderText = "storageType";
        this.storageType.Name = "storageType";
        this.storageType.Visible = false;
        // 
        // parID
        // 
        this.parID.HeaderText = "parID";
        this.parID.Name = "parID";
        this.parID.Visible = false;
        // 
        // Unit
        // 
        this.Unit.HeaderText = "Unit";
        this.Unit.Name = "Unit";
        this.Unit.Visible = false;
        // 
        // CiselnikHodnoty
        // 
        this.CiselnikHodnoty.HeaderText = Localization.filter_ciselnik;
        this.CiselnikHodnoty.Name = "CiselnikHodnoty";
        this.CiselnikHodnoty.ReadOnly = true;
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.Pouzit,
        this.Nazev,
        this.Operator,
        this.Hodnota,
        this.Jednotka,
        this.storageType,
        this.parID,
        this.Unit,
        this.CiselnikHodnoty});
        this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
        // 
        // btnFilterParameter
        // 
        this.btnFilterParameter.AutoSize = true;
        this.btnFilterParameter.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.btnFilterParameter.Name = "btnFilterParameter";
        this.btnFilterParameter.Text = Localization.filter_filtrovat;
        this.btnFilterParameter.UseVisualStyleBackColor = true;
        this.btnFilterParameter.Click += new System.EventHandler(this.btnFilterParameter_Click);
        // 
        // tbText
        // 
        this.tbText.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.tbText.AutoSize = true;
        this.tbText.Name = "tbText";
        this.tbText.Text = Localization.filter_main_omezeny_vyber1;
        // 
        // tbLink
        // 
        this.tbLink.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.tbLink.AutoSize = true;
        this.tbLink.Name = "tbLink";
        this.tbLink.Text = Localization.filter_msg4;
        this.tbLink.Visible = false;
        this.tbLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tbLink_LinkClicked);
        // 
        // pg1
        // 
        this.pg1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pg1.Name = "pg1";
        // 
        // btnOk
        // 
        this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(90, 26);
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.RowCount = 5;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.lbOrder, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this.btnUp, 0, 3);
        this.tableLayoutPanel2.Controls.Add(this.btnDown, 1, 3);
        this.tableLayoutPanel2.Controls.Add(this.cbGroupLevel1, 0, 4);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
        this.tableLayoutPanel3.ColumnCount = 1;
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.RowCount = 3;
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.dataGridView1, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.btnFilterParameter, 0, 2);
        this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // tableLayoutPanel4
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel4, 2);
        this.tableLayoutPanel4.AutoSize = true;
        this.tableLayoutPanel4.ColumnCount = 4;
        this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel4.RowCount = 1;
        this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
        this.tableLayoutPanel4.Controls.Add(this.tbText, 0, 0);
        this.tableLayoutPanel4.Controls.Add(this.tbLink, 1, 0);
        this.tableLayoutPanel4.Controls.Add(this.pg1, 2, 0);
        this.tableLayoutPanel4.Controls.Add(this.btnOk, 3, 0);
        this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel4.Name = "tableLayoutPanel4";
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel1.Controls.Add(this.FilterTree, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 2);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // FilterForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(800, 700);
        this.Controls.Add(this.tableLayoutPanel1);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FilterForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = Localization.filter_main_form_header;
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Filter_Form_V4_HelpButtonClicked);
        this.Shown += new System.EventHandler(this.FilterForm_Shown);
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.tableLayoutPanel4.ResumeLayout(false);
        this.tableLayoutPanel4.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton rbtnSelection;
    private System.Windows.Forms.RadioButton rbtnView;
    private System.Windows.Forms.RadioButton rbtnProject;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.CheckedListBox lbOrder;
    private System.Windows.Forms.ProgressBar pg1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox cbGroupLevel1;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Button btnFilterParameter;
    private System.Windows.Forms.TreeView FilterTree;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Pouzit;
    private System.Windows.Forms.DataGridViewTextBoxColumn Nazev;
    private System.Windows.Forms.DataGridViewComboBoxColumn Operator;
    private System.Windows.Forms.DataGridViewTextBoxColumn Hodnota;
    private System.Windows.Forms.DataGridViewTextBoxColumn Jednotka;
    private System.Windows.Forms.DataGridViewTextBoxColumn storageType;
    private System.Windows.Forms.DataGridViewTextBoxColumn parID;
    private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
    private System.Windows.Forms.DataGridViewTextBoxColumn CiselnikHodnoty;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Label tbText;
    private System.Windows.Forms.LinkLabel tbLink;
}
