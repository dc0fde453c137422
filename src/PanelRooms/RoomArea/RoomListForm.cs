using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Runs the opening selection of the room list in Revit's API context.
    /// </summary>
    public class SelectOpeningsHandler : IExternalEventHandler
    {
        private readonly RoomListForm Form;

        public SelectOpeningsHandler(RoomListForm form)
        {
            this.Form = form;
        }

        public Room Room { get; set; }

        public void Execute(UIApplication app)
        {
            this.Form.SelectOpenings(this.Room);
        }

        public string GetName()
        {
            return Localization.PlochaMistnosti_SelectOpenings;
        }
    }

    public partial class RoomListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Direction of the next header-click sort. It starts false, so the first click sorts
        /// descending.
        /// </summary>
        private bool asc;

        public Autodesk.Revit.UI.UIApplication UIApplication;

        public Autodesk.Revit.UI.UIDocument UIDocument;

        public Autodesk.Revit.DB.Document Document;

        public Autodesk.Revit.DB.View ActiveView;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ComboBox cbLevels;

        private System.Windows.Forms.Button btn_Calculate;

        private System.Windows.Forms.DataGridView dg_Rooms;

        private System.Windows.Forms.DataGridViewTextBoxColumn RoomNum;

        private System.Windows.Forms.DataGridViewTextBoxColumn Calculated;

        private System.Windows.Forms.DataGridViewTextBoxColumn ID;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        private System.Windows.Forms.Button btn_Close;

        private System.Windows.Forms.Label lblTotal;

        private System.Windows.Forms.Label lblSel;

        /// <summary>
        /// Revit's window, set by the command; the form hands the focus back to it.
        /// </summary>
        public IntPtr userPaneHwnd;

        public IntPtr activePaneHwnd;

        private SelectOpeningsHandler openingsHandler;

        private ExternalEvent openingsEvent;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow([In] IntPtr hWnd);

        public RoomListForm(Autodesk.Revit.UI.UIApplication uiApplication)
        {
            this.InitializeComponent();
            this.InitializeProperties(uiApplication);
        }

        /// <summary>
        /// Needs an active UI document. The document and active view are captured once and not
        /// refreshed later.
        /// </summary>
        private void InitializeProperties(Autodesk.Revit.UI.UIApplication uiApplication)
        {
            this.UIApplication = uiApplication;
            this.UIDocument = this.UIApplication.ActiveUIDocument;
            this.Document = this.UIDocument.Document;
            this.ActiveView = this.Document.ActiveView;
            this.asc = false;
            // Created here, in the command, where Revit's API may be called.
            this.openingsHandler = new SelectOpeningsHandler(this);
            this.openingsEvent = ExternalEvent.Create(this.openingsHandler);
        }

        /// <summary>
        /// Brings the window saved in userPaneHwnd to the front and redraws Revit's active view.
        /// </summary>
        public void GiveFocusToRevit()
        {
            RoomListForm.SetForegroundWindow(this.userPaneHwnd);
            this.UIDocument.RefreshActiveView();
        }

        private void RoomList_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Choosing a level triggers the Show list button's click handler.
        /// </summary>
        private void cb_Levels_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btn_Calculate.PerformClick();
        }

        /// <summary>
        /// Needs at least one selected row. Every cell in the clicked column must parse as a
        /// double, so sorting by Number or ID needs numeric text.
        /// </summary>
        private void dg_Rooms_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.dg_Rooms.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dg_Rooms.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightYellow;
            if (this.dg_Rooms.SelectedRows[0].Cells[2].Value is string)
            {
                this.dg_Rooms.Rows[0].Selected = false;
                if (this.asc)
                {
                    // double.Parse follows the current culture, so the decimal separator must
                    // match it.
                    List<DataGridViewRow> ordered = (from DataGridViewRow n in this.dg_Rooms.Rows
                                                     orderby double.Parse(n.Cells[e.ColumnIndex].Value.ToString()) ascending
                                                     select n).ToList<DataGridViewRow>();
                    this.dg_Rooms.Rows.Clear();
                    foreach (DataGridViewRow dataGridViewRow in ordered)
                    {
                        this.dg_Rooms.Rows.Add(dataGridViewRow);
                    }
                }
                else
                {
                    List<DataGridViewRow> ordered = (from DataGridViewRow n in this.dg_Rooms.Rows
                                                      orderby double.Parse(n.Cells[e.ColumnIndex].Value.ToString()) descending
                                                      select n).ToList<DataGridViewRow>();
                    this.dg_Rooms.Rows.Clear();
                    foreach (DataGridViewRow dataGridViewRow in ordered)
                    {
                        this.dg_Rooms.Rows.Add(dataGridViewRow);
                    }
                }

                // Toggle so the next click reverses the order.
                this.asc = !this.asc;
            }
        }

        /// <summary>
        /// Shows the selection count, makes every row read-only and returns focus to Revit.
        /// </summary>
        private void dg_Rooms_SelectionChanged(object sender, EventArgs e)
        {
            this.lblSel.Text = this.dg_Rooms.SelectedRows.Count.ToString() + " items";
            try
            {
                foreach (DataGridViewRow dataGridViewRow in this.dg_Rooms.Rows)
                {
                    this.dg_Rooms.Rows[dataGridViewRow.Index].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

            this.GiveFocusToRevit();
            this.GiveFocusToRevit();
        }

        /// <summary>
        /// Lists the document's levels, lowest first, chooses the active view's level (or the
        /// first) and lists its rooms: the form is not shown yet, so its button can't be clicked.
        /// </summary>
        public void Prepare()
        {
            List<Level> levels = new FilteredElementCollector(this.Document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            this.cbLevels.DisplayMember = "Name";
            this.cbLevels.Items.Clear();
            foreach (Level level in levels)
            {
                this.cbLevels.Items.Add(level);
            }

            this.cbLevels.SelectedItem = levels.FirstOrDefault(l => l.Id == this.ActiveView?.GenLevel?.Id) ?? levels.FirstOrDefault();
            this.btn_Calculate_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the rooms of the chosen level: number, area in m2 and id. The area is the one
        /// calculated net of the room's chosen openings where one is stored, else the room's own.
        /// </summary>
        private void btn_Calculate_Click(object sender, EventArgs e)
        {
            this.dg_Rooms.Rows.Clear();
            Level level = this.cbLevels.SelectedItem as Level;
            if (level != null)
            {
                foreach (Room room in new FilteredElementCollector(this.Document).OfCategory(BuiltInCategory.OST_Rooms).WhereElementIsNotElementType().OfType<Room>().Where(r => r.LevelId == level.Id))
                {
                    double area = RoomDataHandler.ReadRoomArea(room);
                    if (area <= 0.0)
                    {
                        area = room.Area;
                    }

                    this.dg_Rooms.Rows.Add(room.Number, Math.Round(UnitUtils.ConvertFromInternalUnits(area, UnitTypeId.SquareMeters), 2).ToString(), room.Id.ToString());
                }
            }

            this.lblTotal.Text = this.dg_Rooms.Rows.Count.ToString() + " items";
        }

        /// <summary>
        /// A double-clicked room gets its openings offered through an external event, since this
        /// modeless form runs outside Revit's API context.
        /// </summary>
        private void dg_Rooms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            this.openingsHandler.Room = this.Document.GetElement(new ElementId(long.Parse(this.dg_Rooms.Rows[e.RowIndex].Cells[2].Value.ToString()))) as Room;
            this.openingsEvent.Raise();
        }

        /// <summary>
        /// Offers the openings of the room's level plan, named by the text notes of the active
        /// view beside them; the chosen ones are stored on the room, its area is calculated net of
        /// them and the list shows it.
        /// </summary>
        public void SelectOpenings(Room room)
        {
            // The level's "План" parameter names its plan, as in RoomAreaUpdater.
            ElementId planId = this.Document.GetElement(room.LevelId).LookupParameter("План")?.AsElementId() ?? ElementId.InvalidElementId;
            SelectOpeningsForm form = new SelectOpeningsForm
            {
                Document = this.Document,
                RoomID = room.Id,
                nalezenyOtvors = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(planId, this.Document).Values.ToList(),
                otvoryTextNote = new FilteredElementCollector(this.Document, this.ActiveView.Id).OfClass(typeof(TextNote)).Cast<TextNote>().ToList()
            };
            form.OnSelect += (s, a) =>
            {
                if (form.vybranyotvor.Count > 0)
                {
                    RoomArea.StoreOpenings(room, form.vybranyotvor);
                }

                this.btn_Calculate_Click(this, EventArgs.Empty);
            };
            form.Prepare();
            form.ShowDialog(this);
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            base.Close();
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid column order is Number, Calculated (m2), ID. Sorting indexes cells by this
        /// position.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbLevels = new System.Windows.Forms.ComboBox();
            this.btn_Calculate = new System.Windows.Forms.Button();
            this.RoomNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Calculated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblSel = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dg_Rooms = new System.Windows.Forms.DataGridView();
            this.btn_Close = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dg_Rooms).BeginInit();
            this.SuspendLayout();
            this.cbLevels.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.cbLevels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLevels.Location = new System.Drawing.Point(3, 3);
            this.cbLevels.Name = "cbLevels";
            this.cbLevels.Size = new System.Drawing.Size(325, 21);
            this.cbLevels.TabIndex = 0;
            this.cbLevels.SelectedIndexChanged += new System.EventHandler(this.cb_Levels_SelectedIndexChanged);
            this.btn_Calculate.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.btn_Calculate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btn_Calculate.Location = new System.Drawing.Point(334, 3);
            this.btn_Calculate.Name = "btn_Calculate";
            this.btn_Calculate.Size = new System.Drawing.Size(76, 24);
            this.btn_Calculate.TabIndex = 2;
            this.btn_Calculate.Text = "Show list";
            this.btn_Calculate.UseVisualStyleBackColor = false;
            this.btn_Calculate.Click += new System.EventHandler(this.btn_Calculate_Click);
            this.RoomNum.HeaderText = "Number";
            this.RoomNum.Name = "RoomNum";
            this.RoomNum.ReadOnly = true;
            this.RoomNum.Width = 231;
            this.Calculated.HeaderText = "Calculated (m2)";
            this.Calculated.Name = "Calculated";
            this.Calculated.ReadOnly = true;
            this.Calculated.Width = 115;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 300;
            this.tableLayoutPanel1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 83f));
            this.tableLayoutPanel1.Controls.Add(this.btn_Calculate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbLevels, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(413, 30);
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel3.Controls.Add(this.lblTotal, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSel, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 536);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(485, 29);
            this.tableLayoutPanel3.TabIndex = 5;
            this.lblTotal.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.lblTotal.AutoSize = true;
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(3, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(236, 29);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "[...] Items";
            this.lblSel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.lblSel.AutoSize = true;
            this.lblSel.ForeColor = System.Drawing.Color.Black;
            this.lblSel.Location = new System.Drawing.Point(245, 0);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(237, 29);
            this.lblSel.TabIndex = 0;
            this.lblSel.Text = "[...] Items Selected";
            this.tableLayoutPanel2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Controls.Add(this.dg_Rooms, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 39);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(491, 561);
            this.tableLayoutPanel2.TabIndex = 6;
            this.dg_Rooms.AllowUserToAddRows = false;
            this.dg_Rooms.AllowUserToDeleteRows = false;
            this.dg_Rooms.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.dg_Rooms.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_Rooms.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dg_Rooms.CausesValidation = false;
            this.dg_Rooms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Rooms.Columns.AddRange(new DataGridViewColumn[]
            {
                this.RoomNum,
                this.Calculated,
                this.ID
            });
            this.dg_Rooms.Location = new System.Drawing.Point(3, 3);
            this.dg_Rooms.Name = "dg_Rooms";
            this.dg_Rooms.Size = new System.Drawing.Size(485, 504);
            this.dg_Rooms.TabIndex = 1;
            this.dg_Rooms.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dg_Rooms_ColumnHeaderMouseClick);
            this.dg_Rooms.SelectionChanged += new System.EventHandler(this.dg_Rooms_SelectionChanged);
            this.dg_Rooms.CellDoubleClick += new DataGridViewCellEventHandler(this.dg_Rooms_CellDoubleClick);
            this.btn_Close.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btn_Close.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btn_Close.Location = new System.Drawing.Point(342, 536);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(152, 29);
            this.btn_Close.TabIndex = 7;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = false;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(497, 569);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "RoomListForm";
            this.Text = "Room Info";
            this.HelpButtonClicked += new CancelEventHandler(this.RoomList_HelpButtonClicked);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dg_Rooms).EndInit();
            this.ResumeLayout(false);
        }
    }
}
