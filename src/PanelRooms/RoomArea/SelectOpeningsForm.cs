using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Runtime.Versioning;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Events;

namespace RevitTools.PanelRooms.RoomArea
{

    /// <summary>
    /// Dialog for one room: lists the openings found for it, the user ticks some, then picks
    /// elements in the model and only ticked openings matching a picked element are kept in
    /// vybranyotvor.
    /// </summary>
    public class SelectOpeningsForm : Form
    {
        public Document Document;
        public ElementId RoomID;
        public event EventHandler OnSelect;
        public event EventHandler OnClose;
        public List<FoundHole> nalezenyOtvors;
        public List<FoundHole> vybranyotvor;
        public List<XYZ> popsanyOtvory;
        public List<TextNote> otvoryTextNote;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckedListBox cbList;
        private System.Windows.Forms.Button btn_Select;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_Zoom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Returns focus to the main Revit window through user32 SetForegroundWindow.
        /// </summary>
        public void GiveFocusToRevit()
        {
            SetForegroundWindow((IntPtr)Autodesk.Windows.ComponentManager.ApplicationWindow);
        }

        public SelectOpeningsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Document, nalezenyOtvors and otvoryTextNote must be set before this call. nalezenyOtvors
        /// is filtered in place, so the caller's list shrinks too.
        /// </summary>
        public void Prepare()
        {
            var textTypes = Document.GetElements<TextNoteType>().Where(p => true).ToList();
            cbList.Items.Clear();

            if (otvoryTextNote.Count != 0)
            {
                // Loops over copies so holes can be removed from nalezenyOtvors mid-loop. With any
                // text notes present, a hole survives only if a note lies within 0.25 internal
                // units (feet) of its display point. It takes that note's text as its name, and
                // the last matching note wins.
                foreach (FoundHole foundHole in nalezenyOtvors.ToList())
                {
                    bool check = false;
                    foreach (TextNote otvorTextNote in otvoryTextNote.ToList())
                    {
                        if (foundHole.DisplayPoint.DistanceTo(otvorTextNote.Coord) < 0.25)
                        {
                            check = true;
                            foundHole.Name = otvorTextNote.Text;
                        }
                    }
                    if (check == false)
                    {
                        nalezenyOtvors.Remove(foundHole);
                    }
                }
            };

            // With nothing left to pick, selecting is disabled and the close button shows the
            // already-calculated text.
            if (nalezenyOtvors.Count == 0)
            {
                cbList.Enabled = false;
                btn_Select.Enabled = false;
                btn_Close.Text = Localization.CalculatedYes;
            }
            else
            {
                cbList.Enabled = true;
                btn_Select.Enabled = true;
                btn_Close.Text = Localization.CalculatedNo;
            }

            // List order follows nalezenyOtvors, so checked indices map straight back to holes in
            // btnSelect_Click.
            foreach (FoundHole foundHole in nalezenyOtvors)
            {
                cbList.Items.Add(foundHole.Name + " - z " + foundHole.ElementName, foundHole.isChecked);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedIndexCollection li = cbList.CheckedIndices;

            IList<ElementId> selItems = new List<ElementId>();

            vybranyotvor = new List<FoundHole>();


            // The form is hidden while PickObjects waits for the user in the model view.
            Hide();
            UIDocument uiDocument = new UIDocument(Document);

            IList<Reference> rfs;
            try
            {
                rfs = uiDocument.Selection.PickObjects(ObjectType.Element, new RoomOpeningFilter(), "Vyberte otvory pro plochu místnosti");
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                Show();
                return;
            }

            foreach (Reference refItem in rfs)
            {
                Element hostOpening = Document.GetElement(refItem.ElementId);

                // Continue only moves on to the next ticked hole, so one picked element can match
                // several holes.
                foreach (int index in li)
                {
                    var found = nalezenyOtvors[index];

                    if (found == null)
                        continue;

                    if (found.InstanceType == typeof(Soffit) && hostOpening is Soffit)
                    {
                        // Compares the picked element's location point with the hole's point.
                        // Without a location point, it uses the midpoint of the transformed
                        // bounding box corners of the picked element. For example, Min (0,0,0)
                        // and Max (2,4,0) give (1,2,0).
                        XYZ foundHolepoint = hostOpening.Location as LocationPoint != null ? (hostOpening.Location as LocationPoint).Point : (hostOpening.GetTransform().OfPoint(hostOpening.get_BoundingBox((Autodesk.Revit.DB.View)null).Min) + hostOpening.GetTransform().OfPoint(hostOpening.get_BoundingBox((Autodesk.Revit.DB.View)null).Max)) / 2;

                        // Soffits match on DisplayPoint, other holes on LocationPoint. A distance
                        // of 0.001 means the same position.
                        double dist2 = (found.DisplayPoint - foundHolepoint).GetLength();
                        if (dist2 < 0.001)
                        {
                            selItems.Add(refItem.ElementId);
                            vybranyotvor.Add(found);
                            continue;
                        }
                    }
                    else
                    {
                        XYZ foundHolepoint = hostOpening.Location as LocationPoint != null ? (hostOpening.Location as LocationPoint).Point : (hostOpening.GetTransform().OfPoint(hostOpening.get_BoundingBox((Autodesk.Revit.DB.View)null).Min) + hostOpening.GetTransform().OfPoint(hostOpening.get_BoundingBox((Autodesk.Revit.DB.View)null).Max)) / 2;

                        double dist2 = (found.LocationPoint - foundHolepoint).GetLength();
                        if (dist2 < 0.001 )
                        {
                            selItems.Add(refItem.ElementId);
                            vybranyotvor.Add(found);
                            continue;
                        }
                    }        

                }
            }

            var msg = new StringBuilder();
            foreach (FoundHole closestDefaultHole in vybranyotvor)
                msg.AppendLine(closestDefaultHole.Element.Id.ToString());
            TaskDialog.Show("Selected", msg.ToString());

            if (OnSelect != null)
                OnSelect(this, new EventArgs());

            // Disposed only after OnSelect handlers have run, so they can still read vybranyotvor.
            Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // OnClose is raised before Close so handlers see the form still alive.
            if (OnClose != null)
                OnClose(this, new EventArgs());

            Close();
            Dispose();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems still holds the old count. For
        /// example, 2 checked and one being unchecked gives 2 + 0 - 1 = 1.
        /// </summary>
        private void cbList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox.CheckedItemCollection li = cbList.CheckedItems;
            int checkedCount = li.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
            if (checkedCount == 0)
            {
                btn_Select.Enabled = false;
                btn_Close.Text = Localization.CalculatedYes;
            }
            else
            {
                btn_Select.Enabled = true;
                btn_Close.Text = Localization.CalculatedNo;
            }
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            Document.ActiveView.ZoomToFit();
        }

        private void SelectOpeningsForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            TaskDialog.Show("Help", "Některý problém? Pomůže Vám tento bod " + new System.Uri("https://www.help.example/reseni-problemu/Revit/ploche-mistnosti").ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_Select = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_Zoom = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbList = new System.Windows.Forms.CheckedListBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Select
            // 
            this.btn_Select.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Select.Location = new System.Drawing.Point(271, 178);
            this.btn_Select.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Select.Name = "btn_Select";
            this.btn_Select.Size = new System.Drawing.Size(266, 27);
            this.btn_Select.TabIndex = 11;
            this.btn_Select.Text = global::RevitTools.PanelRooms.RoomArea.Localization.PlochaMistnosti_SelectOpenings;
            this.btn_Select.UseVisualStyleBackColor = true;
            this.btn_Select.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Close.Location = new System.Drawing.Point(545, 178);
            this.btn_Close.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(266, 27);
            this.btn_Close.TabIndex = 10;
            this.btn_Close.Text = global::RevitTools.PanelRooms.RoomArea.Localization.CalculatedNo;
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btn_Zoom
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btn_Zoom, 3);
            this.btn_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Zoom.Location = new System.Drawing.Point(4, 218);
            this.btn_Zoom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Zoom.Name = "btn_Zoom";
            this.btn_Zoom.Size = new System.Drawing.Size(807, 27);
            this.btn_Zoom.TabIndex = 20;
            this.btn_Zoom.Text = global::RevitTools.PanelRooms.RoomArea.Localization.PlochaMistnosti_Zoom;
            this.btn_Zoom.UseVisualStyleBackColor = true;
            this.btn_Zoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.btn_Zoom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_Close, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_Select, 2, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(815, 251);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // cbList
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbList, 3);
            this.cbList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbList.FormattingEnabled = true;
            this.cbList.Location = new System.Drawing.Point(4, 3);
            this.cbList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbList.Name = "cbList";
            this.tableLayoutPanel1.SetRowSpan(this.cbList, 2);
            this.cbList.Size = new System.Drawing.Size(807, 202);
            this.cbList.TabIndex = 21;
            this.cbList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbList_ItemCheck);
            // 
            // SelectOpeningsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 251);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "SelectOpeningsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = global::RevitTools.PanelRooms.RoomArea.Localization.PlochaMistnosti_SelectOpenings;
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SelectOpeningsForm_HelpButtonClicked);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
