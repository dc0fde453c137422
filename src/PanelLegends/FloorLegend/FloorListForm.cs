using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using RevitTools.Helpers;
using RevitTools.Common;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// Lists every floor type that is not a foundation slab. Create collects the ticked ids, makes
    /// and activates a drafting view, then raises LegendCreate.
    /// </summary>
    public class FloorListForm : System.Windows.Forms.Form
    {
        public event System.EventHandler LegendCreate;

        /// <summary>
        /// Set only by the Create button, so it is null until then. Holds FloorType ids as ints.
        /// </summary>
        public System.Collections.Generic.List<int> selectedFloors;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label lbl_FloorCount;

        private System.Windows.Forms.DataGridView dg_Floors;

        private System.Windows.Forms.Button _btnCreate;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ComboBox cb_Rows;

        private System.Windows.Forms.ComboBox cb_Columns;

        private System.Windows.Forms.CheckBox cbx_MoreViews;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private System.Windows.Forms.Button btn_Close;

        private System.Windows.Forms.DataGridViewTextBoxColumn ID;

        private System.Windows.Forms.DataGridViewTextBoxColumn FloorName;

        private System.Windows.Forms.DataGridViewTextBoxColumn IsUse;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.ComboBox cb_Materials;

        public Autodesk.Revit.DB.Document Document { get; private set; }

        public System.Windows.Forms.DataGridView DataGridFloors
        {
            get { return this.dg_Floors; }
            set { this.dg_Floors = value; }
        }

        public System.Windows.Forms.Label LabelFloorCount
        {
            get { return this.lbl_FloorCount; }
            set { this.lbl_FloorCount = value; }
        }

        public System.Windows.Forms.Button ButtonCreate
        {
            get { return this._btnCreate; }
            set { this._btnCreate = value; }
        }

        public System.Windows.Forms.ComboBox ComboBoxColumns
        {
            get { return this.cb_Columns; }
            set { this.cb_Columns = value; }
        }

        public System.Windows.Forms.ComboBox ComboBoxRows
        {
            get { return this.cb_Rows; }
            set { this.cb_Rows = value; }
        }

        public System.Windows.Forms.ComboBox ComboBoxMaterials
        {
            get { return this.cb_Materials; }
            set { this.cb_Materials = value; }
        }

        public System.Windows.Forms.CheckBox CheckBoxMoreViews
        {
            get { return this.cbx_MoreViews; }
            set { this.cbx_MoreViews = value; }
        }

        public FloorListForm(Autodesk.Revit.DB.Document document)
        {
            this.Document = document;
            InitializeComponent();

            this.Text = Localization.Legenda_podlahy_DialogHeadLine;
            this.cbx_MoreViews.Text = Localization.Legenda_podlahy_form1;
            this.label2.Text = Localization.Legenda_podlahy_form2;
            this.label3.Text = Localization.Legenda_podlahy_form3;
            this.label1.Text = Localization.Legenda_podlahy_form4;
            this.label5.Text = Localization.Legenda_podlahy_form5;
            this.btn_Close.Text = Localization.Legenda_podlahy_form6;

            this.ID.HeaderText = Localization.Legenda_podlahy_grid1;
            this.FloorName.HeaderText = Localization.Legenda_podlahy_grid2;
            this.IsUse.HeaderText = Localization.Legenda_podlahy_grid3;

            List<Element> floorType = new List<Element>();
            // The cast holds because the collector is limited to FloorType.
            floorType.AddRange((from p in new FilteredElementCollector(document).OfClass(typeof(FloorType)).ToElements()
                                where ((FloorType)p).IsFoundationSlab == false
                                select p).ToList());

            List<FloorInfo> floorTypeInGrid = new List<FloorInfo>();
            foreach (Element item in floorType)
            {
                floorTypeInGrid.Add(new FloorInfo()
                {
                    floorTypeID = item.Id.IntegerValue,
                    name = item.Name,
                    isGenerated = false,
                    generatedElement = null
                });
            }

            // The designer columns are replaced by bound ones. _btnCreate_Click relies on their
            // order: cell 0 holds the id and cell 2 the tick.
            this.DataGridFloors.Columns.Clear();
            // Without this the grid shows an extra new row, and _btnCreate_Click would call
            // Value.ToString() on its null cell.
            this.DataGridFloors.AllowUserToAddRows = false;
            this.DataGridFloors.AddColumn(Localization.Legenda_podlahy_grid1, typeof(int), "floorTypeID");
            this.DataGridFloors.AddColumn(Localization.Legenda_podlahy_grid2, typeof(string), "name");
            this.DataGridFloors.AddColumn(Localization.Legenda_podlahy_grid3, typeof(bool), "isGenerated");
            this.DataGridFloors.Columns[0].ReadOnly = true;
            this.DataGridFloors.Columns[0].Width = 40;
            this.DataGridFloors.Columns[1].ReadOnly = true;
            this.DataGridFloors.Columns[1].Width = 130;
            this.DataGridFloors.Columns[2].ReadOnly = false;
            this.DataGridFloors.Columns[2].Width = 30;

            BindingSource bindingSource = new BindingSource
            {
                DataSource = floorTypeInGrid
            };
            this.DataGridFloors.DataSource = bindingSource;
            // Rows.Count equals the number of floor types only because the new row is disabled
            // above.
            this.LabelFloorCount.Text = this.DataGridFloors.Rows.Count.ToString();
            foreach (DataGridViewRow dataGridViewRow in this.DataGridFloors.Rows)
            {
                // Every record above is built with isGenerated false, so no row is greyed here.
                if (((FloorInfo)bindingSource[dataGridViewRow.Index]).isGenerated)
                {
                    dataGridViewRow.ReadOnly = true;
                    dataGridViewRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                    dataGridViewRow.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    dataGridViewRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Gray;
                    dataGridViewRow.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Silver;
                }
            }
            // Assigning the int 0 to SelectedItem matches no item. FloorLegendCommand sets
            // SelectedIndex before showing the dialog, and uses these indexes as the layout switch
            // and divisor.
            this.ComboBoxColumns.Items.Add(Localization.Legenda_podlahy_grid1);
            this.ComboBoxColumns.Items.Add(Localization.Legenda_podlahy_grid2);
            this.ComboBoxColumns.SelectedItem = 0;
            this.ComboBoxRows.Items.Add(Localization.Legenda_podlahy_grid1);
            this.ComboBoxRows.Items.Add(Localization.Legenda_podlahy_grid2);
            this.ComboBoxRows.Items.Add(Localization.Legenda_podlahy_grid3);
            this.ComboBoxRows.SelectedItem = 0;
            // The item's index gives the mode GenerateLegend compares with "Code", "Mark", "Name"
            // and "Note". "Kód" is added as a literal.
            this.ComboBoxMaterials.Items.Add(Localization.Legenda_podlahy_form4);
            this.ComboBoxMaterials.Items.Add("Kód");
            this.ComboBoxMaterials.Items.Add(Localization.CbMark);
            this.ComboBoxMaterials.Items.Add(Localization.CbName);
            this.ComboBoxMaterials.Items.Add(Localization.CbComment);
            this.ComboBoxMaterials.SelectedItem = 0;
        }

        private void ListOfFloors_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Order matters. The new view is created and committed in its own transaction and then
        /// made active. Only after that is LegendCreate raised, because the handler opens its own
        /// transactions.
        /// </summary>
        private void _btnCreate_Click(object sender, System.EventArgs e)
        {
            Autodesk.Revit.DB.View view = null;
            this.selectedFloors = new List<int>();
            foreach (DataGridViewRow dataGridViewRow in this.DataGridFloors.Rows)
            {
                // Comparing the text "True" works whether the cell holds a bool or a string.
                if (dataGridViewRow.Cells[2].Value.ToString() == "True")
                {
                    this.selectedFloors.Add(Convert.ToInt32(dataGridViewRow.Cells[0].Value));
                }
            }
            using (Transaction transaction = new Transaction(this.Document))
            {
                transaction.Start("Create transaction");
                view = ViewDrafting.Create(this.Document, FloorLegendCommand.Document.GetDefaultElementTypeId(ElementTypeGroup.ViewTypeDrafting));
                // Revit requires view names to be unique within a document.
                view.Name = FloorLegendCommand.FreeLegendName(this.Document);
                transaction.Commit();
            }
            FloorLegendCommand.UIDocument.ActiveView = view;
            // FloorLegendCommand subscribes before ShowDialog, so the event has a handler by the
            // time a click arrives.
            LegendCreate(this, e);
        }

        private void btn_Close_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_FloorCount = new System.Windows.Forms.Label();
            this.dg_Floors = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FloorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsUse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._btnCreate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_Rows = new System.Windows.Forms.ComboBox();
            this.cb_Columns = new System.Windows.Forms.ComboBox();
            this.cbx_MoreViews = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_Materials = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Floors)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.70128F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.670934F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.24946F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.14611F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.7203F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.024252F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.4883399F));
            this.tableLayoutPanel1.Controls.Add(this._btnCreate, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cb_Rows, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_Columns, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_FloorCount, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dg_Floors, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbx_MoreViews, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btn_Close, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.cb_Materials, 3, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.42202F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.05645F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.212487F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.09768F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.05647841F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.37699F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.420324F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.420324F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.423199F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.422202F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.84408F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(556, 521);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 33);
            this.label1.TabIndex = 10;
            this.label1.Text = "Number Of Types in Project:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_FloorCount
            // 
            this.lbl_FloorCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_FloorCount.Location = new System.Drawing.Point(248, 4);
            this.lbl_FloorCount.Name = "lbl_FloorCount";
            this.lbl_FloorCount.Size = new System.Drawing.Size(100, 23);
            this.lbl_FloorCount.TabIndex = 9;
            this.lbl_FloorCount.Text = "label2";
            // 
            // dg_Floors
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dg_Floors, 5);
            this.dg_Floors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_Floors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.FloorName,
            this.IsUse});
            this.dg_Floors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Floors.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dg_Floors.Location = new System.Drawing.Point(3, 36);
            this.dg_Floors.Name = "dg_Floors";
            this.tableLayoutPanel1.SetRowSpan(this.dg_Floors, 3);
            this.dg_Floors.Size = new System.Drawing.Size(550, 251);
            this.dg_Floors.TabIndex = 0;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            // 
            // FloorName
            // 
            this.FloorName.HeaderText = "Name";
            this.FloorName.Name = "FloorName";
            // 
            // IsUse
            // 
            this.IsUse.FillWeight = 50F;
            this.IsUse.HeaderText = "";
            this.IsUse.Name = "IsUse";
            // 
            // _btnCreate
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._btnCreate, 3);
            this._btnCreate.Location = new System.Drawing.Point(276, 341);
            this._btnCreate.Name = "_btnCreate";
            this.tableLayoutPanel1.SetRowSpan(this._btnCreate, 2);
            this._btnCreate.Size = new System.Drawing.Size(277, 67);
            this._btnCreate.TabIndex = 0;
            this._btnCreate.Text = "Create Legend";
            this._btnCreate.UseVisualStyleBackColor = true;
            this._btnCreate.Click += new System.EventHandler(this._btnCreate_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(168, 305);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Number of rows:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(168, 337);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Number of columns:";
            // 
            // cb_Rows
            // 
            this.cb_Rows.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_Rows.Location = new System.Drawing.Point(276, 301);
            this.cb_Rows.Name = "cb_Rows";
            this.cb_Rows.Size = new System.Drawing.Size(155, 21);
            this.cb_Rows.TabIndex = 4;
            // 
            // cb_Columns
            // 
            this.cb_Columns.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_Columns.Location = new System.Drawing.Point(276, 333);
            this.cb_Columns.Name = "cb_Columns";
            this.cb_Columns.Size = new System.Drawing.Size(155, 21);
            this.cb_Columns.TabIndex = 5;
            // 
            // cbx_MoreViews
            // 
            this.cbx_MoreViews.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.cbx_MoreViews, 2);
            this.cbx_MoreViews.Location = new System.Drawing.Point(3, 359);
            this.cbx_MoreViews.Name = "cbx_MoreViews";
            this.cbx_MoreViews.Size = new System.Drawing.Size(93, 17);
            this.cbx_MoreViews.TabIndex = 7;
            this.cbx_MoreViews.Text = "Create in torso";
            this.cbx_MoreViews.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 298);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 26);
            this.label4.TabIndex = 8;
            this.label4.Text = "Pro opakování label \"Podlaha\"-, zaškrtněte \r\n\"Vytvořit v tělo formy\"";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Close
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btn_Close, 3);
            this.btn_Close.Location = new System.Drawing.Point(276, 447);
            this.btn_Close.Name = "btn_Close";
            this.tableLayoutPanel1.SetRowSpan(this.btn_Close, 2);
            this.btn_Close.Size = new System.Drawing.Size(277, 69);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(210, 369);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Material by";
            // 
            // cb_Materials
            // 
            this.cb_Materials.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_Materials.Location = new System.Drawing.Point(276, 365);
            this.cb_Materials.Name = "cb_Materials";
            this.cb_Materials.Size = new System.Drawing.Size(155, 21);
            this.cb_Materials.TabIndex = 7;
            // 
            // FloorListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 521);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new System.Drawing.Size(564, 555);
            this.MinimumSize = new System.Drawing.Size(564, 555);
            this.Name = "FloorListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Floor Legend Creater";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Floors)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
