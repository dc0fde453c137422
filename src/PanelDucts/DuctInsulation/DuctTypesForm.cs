/*
 * Lets the user review selected ducts in a grid and create, remove, save or reload their
 * insulation in the open Revit document. The grid is filled by btnLoad_Click from the shared
 * RevitEvents.selectionforGrid list and from a text file that btnSave_Click writes. The create and
 * remove handlers read every grid row back and run one transaction per row. The caller must set
 * document before initForm runs, since initForm and every handler read it. The thickness entered
 * in the grid is in millimetres and is converted to Revit's internal feet only when insulation is
 * created.
 */
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;

using Ixsato.Licence.Common;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.ClientServices.REST.Common;

using System.ComponentModel;
using System.Drawing;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI.Events;
using System.Windows;

namespace RevitTools.PanelDucts.DuctInsulation
{
    /// <summary>
    /// Dialog whose grid columns are reached by Name ("ID", "Izolace", "Tloustka" and so on), so
    /// renaming a column in InitializeComponent breaks each handler that indexes cells.
    /// </summary>
    public class DuctTypesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by createDuctInsulation (true) and createPipeInsulation (false), and read by
        /// cmbSystem_SelectedIndexChanged to choose the Czech header of column 1, so the header
        /// follows the last kind of insulation created.
        /// </summary>
        bool isDuctSystem = true;
        /// <summary>
        /// Set by the caller; document is used by initForm, by every create, remove and load step
        /// and by the insulation-name lookups.
        /// </summary>
        public UIApplication uiApp; public UIDocument uidoc;
        public Document document; public Autodesk.Revit.DB.View view;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dg_View;
        private System.Windows.Forms.Button btn_Create;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_System;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_Load;
        private System.Windows.Forms.Button btn_RemoveIsolation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Diameter;
        private System.Windows.Forms.DataGridViewComboBoxColumn Izolace;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tloustka;

        /// <summary>
        /// Win32 call used by GiveFocusToRevit to bring a window to the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Activates the main window of the current process, which is the host application this
        /// form runs in.
        /// </summary>
        public void GiveFocusToRevit()
        {
            Process currentProcess = Process.GetCurrentProcess();
            SetForegroundWindow(currentProcess.MainWindowHandle);
        }

        /// <summary>
        /// The handlers are attached after InitializeComponent, because the form's events only
        /// exist once the base form is built.
        /// </summary>
        public DuctTypesForm()
        {
            InitializeComponent();
            this.HelpButtonClicked += DuctTypesForm_HelpButtonClicked;
            this.MouseLeave += onMouseLeave;
        }
        /// <summary>
        /// Runs when the title-bar help button is pressed, which HelpButton = true in
        /// InitializeComponent enables.
        /// </summary>
        void DuctTypesForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e != null)
                FormUtils.OpenHelpPage(FormUtils.HelpUrl_InsulatedDucts);
        }
        /// <summary>
        /// Leaving the form with the mouse empties the shared selection list and the grid's rows,
        /// so the next Load starts from a fresh selection.
        /// </summary>
        private void onMouseLeave(object sender, EventArgs e)
        {
            RevitTools.Helper.Events.RevitEvents.selectionforGrid.Clear();
            // The grid source may be a DataTable (as btnLoad_Click sets it) or a DataView over
            // one; either way the underlying table is cleared, and nothing happens when no source
            // is set.
            var dt = dg_View.DataSource as DataTable ?? (dg_View.DataSource as DataView)?.Table;
            dt?.Clear();
        }

        /// <summary>
        /// Index 0 is the "choose a system" prompt; the create and remove handlers compare
        /// cb_System.Text with it and stop while it is still selected.
        /// </summary>
        public void initForm()
        {
            cb_System.Items.Add(Localization.IzolacePotrubiVyberteSystem);
            cb_System.Items.Add(RevitTools.Helper.Selection.SelectDuctsById.DucSystemName);
            cb_System.Items.Add(RevitTools.Helper.Selection.SelectPipesById.PipSystemName);
            cb_System.SelectedIndex = 0;
            // The combo column holds only type names; each handler turns the chosen name back into
            // an id by taking the first InsulationLiningType with that name.
            Izolace.Items.AddRange(new FilteredElementCollector(document).OfClass(typeof(InsulationLiningType)).Select(t => t.Name).ToArray());
        }
        /// <summary>
        /// Colours each bad row and returns false if any row fails. Missing ID or Type marks Size
        /// and Diameter; otherwise a missing Diameter marks Diameter; otherwise a missing
        /// insulation marks Izolace. Only the first failing check of a row is coloured.
        /// </summary>
        public bool validateGrid()
        {
            bool allGud = true;
            foreach (DataGridViewRow r in dg_View.Rows)
                if (r.Cells["ID"].Value == null || r.Cells["Type"].Value == null)
                {
                    r.Cells["ColumnName"].Style.BackColor = System.Drawing.Color.Tomato;
                    r.Cells["Diameter"].Style.BackColor = System.Drawing.Color.Tomato;
                    allGud = false;
                }
                else if(r.Cells["Diameter"].Value == null)
                {
                    r.Cells["Diameter"].Style.BackColor = System.Drawing.Color.Tomato;
                    allGud = false;                  
                }
                else if (r.Cells["Izolace"].Value == null)
                {
                    r.Cells["Izolace"].Style.BackColor = System.Drawing.Color.PaleVioletRed;
                    allGud = false;
                }
            
            return allGud;
        }

        /// <summary>
        /// Wraps the element toTagId with duct insulation of the given type and copies the
        /// element's graphic overrides in the active view onto the new insulation. Must run inside
        /// an open transaction.
        /// </summary>
        public void createDuctInsulation(ElementId toTagId, ElementId selectedInsulationId, double tloustka)
        {
            ElementId elemTypeId = document.GetElement(toTagId).GetTypeId();
            OverrideGraphicSettings overrides = null;
            
            // -1 is the invalid id, meaning the element has no type; the type and overrides are
            // then taken from the first DividedSurface hosted on it, and overrides stay null if
            // none is found.
            if (elemTypeId.IntegerValue == -1)
            {                
                FilteredElementCollector collector = new FilteredElementCollector(document);
                ICollection<Element> collection = collector.OfClass(typeof(DividedSurface)).ToElements();
                foreach (Element e in collection)
                {
                    DividedSurface dividedElementType = e as DividedSurface;
                    if (dividedElementType.HostId == toTagId)
                    {
                        elemTypeId = dividedElementType.GetElementType().Id;
                        overrides = document.ActiveView.GetElementOverrides(e.Id);
                        break;
                    }
                }
            }
            else
            {
                // The element's view graphic overrides go onto the created insulation so it is
                // drawn like the element it wraps, in the active view only.
                overrides = document.ActiveView.GetElementOverrides(toTagId);
            }

            // 13 mm expressed in feet (13 / 304.8 ≈ 0.0427 ft), used when the grid thickness is 0.
            Double DefaultTloustka = 13 / 304.8;

            Element insulation;
            if(tloustka==0)
                insulation = Autodesk.Revit.DB.Mechanical.DuctInsulation.Create(document, toTagId, selectedInsulationId, DefaultTloustka);
            else
                insulation = Autodesk.Revit.DB.Mechanical.DuctInsulation.Create(document, toTagId, selectedInsulationId, tloustka);
            if (overrides != null)
                document.ActiveView.SetElementOverrides(insulation.Id, overrides);
            isDuctSystem = true;
        }
        /// <summary>
        /// Same as createDuctInsulation but creates pipe insulation and sets isDuctSystem to false.
        /// </summary>
        public void createPipeInsulation(ElementId toTagId, ElementId selectedInsulationId, double tloustka)
        {
            ElementId elemTypeId = document.GetElement(toTagId).GetTypeId();
            OverrideGraphicSettings overrides = null;

            if (elemTypeId.IntegerValue == -1)
            {
                FilteredElementCollector collector = new FilteredElementCollector(document);
                ICollection<Element> collection = collector.OfClass(typeof(DividedSurface)).ToElements();
                foreach (Element e in collection)
                {
                    DividedSurface dividedElementType = e as DividedSurface;
                    if (dividedElementType.HostId == toTagId)
                    {
                        elemTypeId = dividedElementType.GetElementType().Id;
                        overrides = document.ActiveView.GetElementOverrides(e.Id);
                        break;
                    }
                }
            }
            else
            {
                overrides = document.ActiveView.GetElementOverrides(toTagId);
            }

            // Default of 13 mm in feet, as in createDuctInsulation.
            Double DefaultTloustka = 13 / 304.8;

            Element insulation;
            if (tloustka == 0)
                insulation = Autodesk.Revit.DB.Plumbing.PipeInsulation.Create(document, toTagId, selectedInsulationId, DefaultTloustka);
            else
                insulation = Autodesk.Revit.DB.Plumbing.PipeInsulation.Create(document, toTagId, selectedInsulationId, tloustka);
            if (overrides != null)
                document.ActiveView.SetElementOverrides(insulation.Id, overrides);
            isDuctSystem = false;
        }
        /// <summary>
        /// Deletes the insulation on the duct or pipe.
        /// </summary>
        public void removeInsulation(ElementId toTagId)
        {
            // Deletes every insulation element attached to the host; must run inside an open
            // transaction.
            document.Delete(InsulationLiningBase.GetInsulationIds(document, toTagId));
        }
        /// <summary>
        /// Applies the grid to the model: for each row, resolve the insulation name to a type id,
        /// convert the thickness to feet and create duct or pipe insulation by the chosen system,
        /// then close the form.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            if (CommandUtils.OpenFormSubscription() == Result.Cancelled)
                return;
            CommandUtils.createSubscriptionEntry();
            // Only colours bad cells for the user; the loop below still visits every row.
            validateGrid();

            foreach (DataGridViewRow r in dg_View.Rows)
            {
                // The cast needs the cell to hold a boxed Int32, as the DataTable column "ID"
                // built in btnLoad_Click does.
                ElementId toTagId = new ElementId((int)r.Cells["ID"].Value);
                ElementId selectedInsulationId = new FilteredElementCollector(document).OfClass(typeof(InsulationLiningType)).FirstOrDefault(t => t.Name == r.Cells["Izolace"].Value as string)?.Id;
                // Grid millimetres to feet: "25" gives 25 / 304.8 ≈ 0.0820 ft; "0" gives 0, which
                // the create methods replace with the 13 mm default.
                double tloustka = Double.Parse(r.Cells["Tloustka"].Value.ToString()) / 304.8;

                // Rows whose insulation name matches no type in the document are left untouched.
                if (selectedInsulationId != null)
                {
                    using (Transaction transaction = new Transaction(document))
                    {
                        transaction.Start("Aplikuj Izolaci");
                        // Returning here leaves the using block with the transaction started but
                        // not committed, so Revit rolls it back and the form stays open.
                        if (cb_System.Text == Localization.IzolacePotrubiVyberteSystem)
                        {
                            TaskDialog.Show(Localization.IzolacePotrubi, Localization.IzolacePotrubiVyberteSystem);
                            this.Focus();
                            return;
                        }
                        else if (cb_System.Text == RevitTools.Helper.Selection.SelectDuctsById.DucSystemName)
                        {
                            createDuctInsulation(toTagId, selectedInsulationId, tloustka);
                        }
                        else if (cb_System.Text == RevitTools.Helper.Selection.SelectPipesById.PipSystemName)
                        {
                            createPipeInsulation(toTagId, selectedInsulationId, tloustka);
                        }
                        transaction.Commit();
                    }

                }
            }
            Close();
        }
        private void cmbSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a Czech UI culture gets Czech texts; other cultures keep the designer texts.
            // Column 5 keeps its header in both cases.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "cs")
            {
                btn_Save.Text = "Uložit";
                btn_Load.Text = "Nahrát";
                btn_RemoveIsolation.Text = "Smazat izolaci";
                label1.Text = $"Potrubí: {cb_System.Text}";
                btn_Create.Text = "Vytvořit";
                if(isDuctSystem)
                    dg_View.Columns[1].HeaderText = "Typ potrubi";
                else
                    dg_View.Columns[1].HeaderText = "Typ trubky";
                dg_View.Columns[2].HeaderText = "Rozměr";
                dg_View.Columns[3].HeaderText = "Průměr";
                dg_View.Columns[4].HeaderText = "Izolace";

            }
            this.Focus();
        }
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The column is found by header text, which is "Thickness" from the designer.
            var headerText = dg_View.Columns[e.ColumnIndex].HeaderText;

            if (headerText.Equals("Tloustka") || headerText.Equals("Thickness"))
            {
                // The empty check comes first so that indexing [0] cannot fail. Only the first
                // character is tested: "5x" passes, ".5" and "-3" are refused and keep the cell in
                // edit mode.
                if (e.FormattedValue.Equals("") || !Char.IsDigit(e.FormattedValue.ToString()[0]))
                {
                    dg_View.Rows[e.RowIndex].ErrorText = Localization.IzolacePotrubiGrid0;
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Clears the row error that dataGridView1_CellValidating set once the edit ends.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dg_View.Rows[e.RowIndex].ErrorText = "";
        }
        /// <summary>
        /// Writes each grid row to Izolace_potrubi.txt as a nine-line record; btnLoad_Click reads
        /// records back with the same layout.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SavedValuesDuct savedValuesDuct = new SavedValuesDuct();
            List<SavedValuesDuct> savedValuesDucts = new List<SavedValuesDuct>();
            // A relative path, resolved against the process's current directory; false overwrites
            // any earlier file.
            StreamWriter valuesWriter = new StreamWriter("Izolace_potrubi.txt", false);
            foreach (DataGridViewRow row in dg_View.Rows)
            {
                savedValuesDuct = new SavedValuesDuct();
                savedValuesDuct.ElementID = (Int32)row.Cells["ID"].Value;
                // A row without a chosen insulation, or with a name no longer found, is saved with
                // -1.
                if (row.Cells["Izolace"].Value == null)
                    savedValuesDuct.IzolaceID = -1;
                else
                    savedValuesDuct.IzolaceID = new FilteredElementCollector(document).OfClass(typeof(InsulationLiningType))
                        .FirstOrDefault(t => t.Name == row.Cells["Izolace"].Value as string)?.Id.IntegerValue ?? -1;
                // Stored in the grid's millimetres, not in feet.
                savedValuesDuct.Tloustka = Double.Parse(row.Cells["Tloustka"].Value.ToString());

                savedValuesDuct.size = row.Cells["ColumnName"].Value.ToString();
                savedValuesDucts.Add(savedValuesDuct);
            }

            foreach(var values in savedValuesDucts)
            {
                // Record layout: label, element id, label, size, label, insulation id, label,
                // thickness, separator — values sit at offsets 1, 3, 5 and 7.
                valuesWriter.WriteLine("SavedValuesDuctID");
                valuesWriter.WriteLine(values.ElementID);
                valuesWriter.WriteLine("SavedValuesDuctSize");
                valuesWriter.WriteLine(values.size);
                valuesWriter.WriteLine("SavedValuesDuctIzolace");
                valuesWriter.WriteLine(values.IzolaceID);
                valuesWriter.WriteLine("SavedValuesDuctTloustka");
                valuesWriter.WriteLine(values.Tloustka);
                valuesWriter.WriteLine("------------------------------");
            }

            valuesWriter.Close();
        }
        /// <summary>
        /// Rebuilds the grid from the selected ducts: each duct in a mechanical system that has a
        /// required insulation type gets a row, taking insulation and thickness from the saved file
        /// when both its id and size match a saved record.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            DataTable dataTable = new DataTable();
            // Column names match the grid columns' DataPropertyName, which is how binding places
            // each value.
            dataTable.Columns.Add("ID", typeof(Int32));
            dataTable.Columns.Add("Type", typeof(string));
            dataTable.Columns.Add("ColumnName", typeof(string));
            dataTable.Columns.Add("Diameter", typeof(Double));
            dataTable.Columns.Add("Izolace", typeof(string));
            dataTable.Columns.Add("Tloustka", typeof(Double));

            List<SavedValuesDuct> savedValuesDucts = new List<SavedValuesDuct>();

            // Without a saved file the rows get the defaults.
            var valuesName = File.Exists("Izolace_potrubi.txt") ? File.ReadAllLines("Izolace_potrubi.txt") : new string[0];


            // Steps nine lines per record and expects each record to span all nine lines as
            // btnSave_Click writes them.
            for (int i = 0; i < valuesName.Length; i += 9)
            {
                SavedValuesDuct ductParam = new SavedValuesDuct();
                ductParam.ElementID = Int32.Parse(valuesName[i + 1]);
                ductParam.size = valuesName[i + 3];
                if (valuesName[i + 5] == "-1")
                    ductParam.IzolaceID = -1;
                else
                    ductParam.IzolaceID = Int32.Parse(valuesName[i + 5]);
                // Parsed as float and widened to double, so a saved 12.7 becomes about
                // 12.699999809.
                ductParam.Tloustka = Single.Parse(valuesName[i + 7]);
                savedValuesDucts.Add(ductParam);
            }

            List<Duct> ducts = RevitTools.Helper.Events.RevitEvents.selectionforGrid.ToList();


            foreach (Duct duct in ducts)
            {
                FilteredElementCollector systemCollector = new FilteredElementCollector(document);
                IList<Element> systemElements = systemCollector.OfClass(typeof(MEPSystem)).ToElements();
                // Only MechanicalSystem instances count; a duct with no system has a null id here,
                // which matches no system, and the duct is skipped.
                List<MEPSystem> systems = systemElements.OfType<MechanicalSystem>().ToList<MEPSystem>();
                var system = systems.Select(p => p).Where(p => p.Id == duct.MEPSystem?.Id).ToList();


                if (system.FirstOrDefault() == null) continue;
                // Ducts outside a mechanical (duct) system are skipped above; rows are loaded only
                // while the duct system is chosen, as the grid lists ducts.
                if (cb_System.Text != RevitTools.Helper.Selection.SelectDuctsById.DucSystemName) continue;
                Parameter paramFlow = duct.get_Parameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM);
                // The height value labels the size; ducts without a double height get the
                // autZToolRevit.DIAMETR label instead.
                Parameter paramArea = duct.get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM);

                // An invalid id (-1) means no required insulation type, and such ducts get no row.
                ElementId insulationId = duct.GetRequiredInsulationTypeId();
                string sizeString;

                ElementId typeId = duct.GetTypeId();
                Element ductType = document.GetElement(typeId);
                if (paramArea != null && paramArea.StorageType == StorageType.Double)
                {
                    sizeString = paramArea.AsValueString();
                }
                else
                {
                    sizeString = autZToolRevit.DIAMETR;
                }
                DataRow foundRow;
                // Matching on size too means a duct whose size changed since saving falls back to
                // the default branch.
                var savedVal = savedValuesDucts.FirstOrDefault(x => x.ElementID == duct.Id.IntegerValue && x.size == sizeString);
                // Saved record found: its insulation and thickness are used; the diameter is shown
                // in millimetres.
                if (savedVal != null && insulationId.IntegerValue != -1)
                {
                    foundRow = dataTable.NewRow();
                    foundRow["ColumnName"] = sizeString;
                    // Without a diameter parameter the Diameter cell stays empty.
                    if (paramFlow != null)
                        foundRow["Diameter"] = paramFlow.AsDouble().ToMilimeters();

                    FilteredElementCollector collector = new FilteredElementCollector(document);
                    ICollection<Element> collection = collector.OfClass(typeof(InsulationLiningType)).ToElements();
                    foreach (Element element in collection)
                    {
                        if (element.Id.IntegerValue == savedVal.IzolaceID)
                        {
                            // The saved type is shown by its name, and only if an InsulationLiningType
                            // with the saved id still exists in the document.
                            foundRow["Izolace"] = element.Name;
                            break;
                        }
                    }

                    foundRow["Tloustka"] = savedVal.Tloustka;

                    foundRow["ID"] = duct.Id.IntegerValue;
                    if (ductType != null)
                    {
                        // One type name is replaced by a fixed display label; any other type name
                        // is shown as it is.
                        if (ductType.Name.Equals("3_Pl\u016ft"))
                            foundRow["Type"] = "3_Plut";
                        else
                            foundRow["Type"] = ductType.Name;
                    }
                    else
                    {
                        foundRow["Type"] = "";
                    }
                    dataTable.Rows.Add(foundRow);
                }
                else if (insulationId.IntegerValue != -1)
                {
                    foundRow = dataTable.NewRow();
                    foundRow["ColumnName"] = sizeString;
                    if (paramFlow != null)
                        foundRow["Diameter"] = paramFlow.AsDouble().ToMilimeters();

                    FilteredElementCollector collector = new FilteredElementCollector(document);
                    ICollection<Element> collection = collector.OfClass(typeof(InsulationLiningType)).ToElements();
                    foreach (Element element in collection)
                    {
                        if (element.Id == insulationId)
                        {
                            foundRow["Izolace"] = element.Name;
                            break;
                        }
                    }

                    foundRow["Tloustka"] = 13;
                    foundRow["ID"] = duct.Id.IntegerValue;
                    if (ductType != null)
                    {
                        if (ductType.Name.Equals("3_Pl\u016ft"))
                            foundRow["Type"] = "3_Plut";
                        else
                            foundRow["Type"] = ductType.Name;
                    }
                    else
                    {
                        foundRow["Type"] = "";
                    }
                    dataTable.Rows.Add(foundRow);
                }
            }
            // Binding replaces the grid rows; the columns keep their settings because their
            // DataPropertyName values match the table.
            dg_View.DataSource = dataTable;
        }
        /// <summary>
        /// Removes all insulation from each row's element in its own transaction, then closes the
        /// form; the system check works as in btnCreate_Click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (CommandUtils.OpenFormSubscription() == Result.Cancelled)
                return;
            foreach (DataGridViewRow r in dg_View.Rows)
            {
                ElementId toTagId = new ElementId((int)r.Cells["ID"].Value);

                {
                    using (Transaction transaction = new Transaction(document))
                    {
                        transaction.Start("Aplikuj Izolaci");
                        if (cb_System.Text == Localization.IzolacePotrubiVyberteSystem)
                        {
                            TaskDialog.Show(Localization.IzolacePotrubi, Localization.IzolacePotrubiVyberteSystem);
                            this.Focus();
                            return;
                        }
                        else if (cb_System.Text == RevitTools.Helper.Selection.SelectDuctsById.DucSystemName
                            || cb_System.Text == RevitTools.Helper.Selection.SelectPipesById.PipSystemName)
                        {
                            // Duct and pipe rows are handled alike, since removeInsulation deletes
                            // whatever insulation the host has.
                            removeInsulation(toTagId);
                        }
                        transaction.Commit();
                    }
                }
            }
            Close();
        }
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Both radio handlers only refresh the texts and headers through
        /// cmbSystem_SelectedIndexChanged.
        /// </summary>
        private void rbtnElements_CheckedChanged(object sender, EventArgs e)
        {
            cmbSystem_SelectedIndexChanged(this.cb_System, null);
        }
        private void rbtnTypes_CheckedChanged(object sender, EventArgs e)
        {
            cmbSystem_SelectedIndexChanged(this.cb_System, null);
        }
        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header row of fixed 35 px with the system picker, the grid filling
        /// the middle, and a fixed 40 px row of five equal-width buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.dg_View = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Diameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Izolace = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Tloustka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_Create = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_System = new System.Windows.Forms.ComboBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Load = new System.Windows.Forms.Button();
            this.btn_RemoveIsolation = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dg_View)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dg_View
            // 
            this.dg_View.AllowUserToAddRows = false;
            this.dg_View.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_View.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_View.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Type,
            this.ColumnName,
            this.Diameter,
            this.Izolace,
            this.Tloustka});
            this.dg_View.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_View.Name = "dg_View";
            this.dg_View.TabIndex = 1;
            this.dg_View.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dg_View.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dg_View.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "ColumnName";
            this.ColumnName.HeaderText = "Size";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // Diameter
            // 
            this.Diameter.DataPropertyName = "Diameter";
            this.Diameter.HeaderText = "Diameter";
            this.Diameter.Name = "Diameter";
            this.Diameter.ReadOnly = true;
            // 
            // Izolace
            // 
            this.Izolace.DataPropertyName = "Izolace";
            this.Izolace.HeaderText = "Insulation";
            this.Izolace.Name = "Izolace";
            // 
            // Tloustka
            // 
            this.Tloustka.DataPropertyName = "Tloustka";
            this.Tloustka.HeaderText = "Thickness";
            this.Tloustka.Name = "Tloustka";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "System:";
            // 
            // cb_System
            // 
            this.cb_System.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_System.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_System.Name = "cb_System";
            this.cb_System.TabIndex = 1;
            this.cb_System.SelectedIndexChanged += new System.EventHandler(this.cmbSystem_SelectedIndexChanged);
            // 
            // btn_Save
            // 
            this.btn_Save.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btn_Load
            // 
            this.btn_Load.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Load.Name = "btn_Load";
            this.btn_Load.TabIndex = 1;
            this.btn_Load.Text = "Load";
            this.btn_Load.UseVisualStyleBackColor = true;
            this.btn_Load.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btn_RemoveIsolation
            // 
            this.btn_RemoveIsolation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_RemoveIsolation.Name = "btn_RemoveIsolation";
            this.btn_RemoveIsolation.TabIndex = 2;
            this.btn_RemoveIsolation.Text = "Remove insulation";
            this.btn_RemoveIsolation.UseVisualStyleBackColor = true;
            this.btn_RemoveIsolation.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_Create
            // 
            this.btn_Create.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Create.Name = "btn_Create";
            this.btn_Create.TabIndex = 3;
            this.btn_Create.Text = "Create";
            this.btn_Create.UseVisualStyleBackColor = true;
            this.btn_Create.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cb_System, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.Controls.Add(this.btn_Save, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_Load, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_RemoveIsolation, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_Create, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn_Close, 4, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dg_View, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // DuctTypesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tableLayoutPanel1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DuctTypesForm";
            this.Text = "Duct insulation";
            ((System.ComponentModel.ISupportInitialize)(this.dg_View)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// One saved grid row; ElementID and IzolaceID are integer element ids, -1 for no insulation,
    /// and Tloustka is in millimetres.
    /// </summary>
    public class SavedValuesDuct
    {
        public int ElementID;
        public string size;
        public int IzolaceID;
        public double Tloustka;
    }

    /// <summary>
    /// Holds a type id, a size label, a maximum size and whether the element is a family instance.
    /// </summary>
    public class TypesFind
    {
        public Int32 typeID;
        public string size;
        public double MaxSize;
        public bool isFamilyInstance;
    }
}
