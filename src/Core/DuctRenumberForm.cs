using Autodesk.Revit.DB;
using RevitTools.PanelModifyMEP.DuctRenumber;
using System.Linq;
using System.Windows.Forms;

namespace RevitTools.Core.Forms
{
    /// <summary>
    /// The modeless window of the duct renumber: the categories of the run, the start number, a
    /// new pick of the main element and the renumbering itself. Its buttons only make requests;
    /// the external event does the Revit work.
    /// </summary>
    public class DuctRenumberForm : Form
    {
        public ElementId MC;
        public DuctRenumberPanel ductRenumber;
        public CheckBox PipeSelect, PipeFittingSelect, PipeAccessorySelect, PipeFlexSelect;
        public CheckBox DuctSelect, DuctFittingSelect, DuctAccessorySelect, DuctFlexSelect;
        public CheckBox CableSelect, CableFittingSelect, TraySelect, TrayFittingSelect, FilledSelect;
        private NumericUpDown numStart;
        private Label lblMain;

        public DuctRenumberForm()
        {
            ductRenumber = new DuctRenumberPanel { Dock = DockStyle.Fill };
            var boxes = ductRenumber.tableLayoutPanel2;
            foreach (var name in new[] { nameof(PipeSelect), nameof(PipeFittingSelect), nameof(PipeAccessorySelect), nameof(PipeFlexSelect),
                nameof(DuctSelect), nameof(DuctFittingSelect), nameof(DuctAccessorySelect), nameof(DuctFlexSelect),
                nameof(CableSelect), nameof(CableFittingSelect), nameof(TraySelect), nameof(TrayFittingSelect), nameof(FilledSelect) })
            {
                var box = new CheckBox { Name = name, Checked = true, AutoSize = true };
                GetType().GetField(name).SetValue(this, box);
                boxes.Controls.Add(box);
            }

            lblMain = new Label { AutoSize = true };
            numStart = new NumericUpDown { Minimum = 0, Maximum = 100000, Value = 1 };
            var btnSelect = new Button { Text = Localization.Localization.BtnSelect, AutoSize = true };
            btnSelect.Click += (s, e) => GenerateSheet.MakeRequest(RequestId.DuctRenumberFormElementPick);
            var btnRenumber = new Button { Text = Internal.Buttons.Localization.BtnDuctRenumber, AutoSize = true };
            btnRenumber.Click += (s, e) => GenerateSheet.MakeRequest(RequestId.RenumberOKSelected);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { lblMain, numStart, btnSelect, btnRenumber });
            Controls.Add(ductRenumber);
            Controls.Add(buttons);
            Text = Internal.Buttons.Localization.BtnDuctRenumber;
            TopMost = true;
        }

        /// <summary>
        /// The first mark the renumbering writes.
        /// </summary>
        public int StartNumber => (int)numStart.Value;

        /// <summary>
        /// Shows the main element and the categories the boxes stand for.
        /// </summary>
        public void Prepare()
        {
            lblMain.Text = MC?.ToString() ?? string.Empty;
            foreach (var box in ductRenumber.tableLayoutPanel2.Controls.OfType<CheckBox>())
                box.Text = box.Tag?.ToString() ?? box.Name;
        }

        /// <summary>
        /// The category boxes of the window.
        /// </summary>
        public class DuctRenumberPanel : UserControl
        {
            public TableLayoutPanel tableLayoutPanel2 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoSize = true };

            public DuctRenumberPanel()
            {
                Controls.Add(tableLayoutPanel2);
            }
        }
    }
}
