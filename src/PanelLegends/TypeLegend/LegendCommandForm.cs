/*
 * Drives a Revit dialog that builds a type legend. The user picks a category, subcategory, title
 * block, schedule columns and an optional filter and grouping, and the form then creates a legend
 * view, a schedule and a sheet that holds both. The constructor builds the operator table and
 * calls LoadDataFromProject. That call reads or creates a per-document preferences XML and fills
 * the in-memory lists from which the combos, list box and parameter grid are refilled. Loading is
 * set during refills so that several handlers ignore the events those refills raise.
 * GenerateTypeLegend runs the legend, schedule and sheet steps inside one transaction group, each
 * step in its own transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using View = Autodesk.Revit.DB.View;
using Binding = Autodesk.Revit.DB.Binding;

namespace RevitTools.PanelLegends.TypeLegend
{
    public partial class LegendCommandForm : Form
    {
        #region Variables

        /// <summary>
        /// Set while lists and controls are refilled. The subcategory, cell-end-edit and
        /// cell-validating handlers return at once while it is true, and the category handler skips
        /// its change notification. Each Load method sets it on entry and clears it on exit. After
        /// a nested call it therefore reads false, even when the caller set it first, as
        /// FactorySettings does before LoadDataFromProject.
        /// </summary>
        public bool Loading { get; set; }

        /// <summary>
        /// Read from Core.Singleton on every access rather than stored, so every document call in
        /// this form goes to whatever document the singleton holds at that moment.
        /// </summary>
        public Document Document
        {
            get 
            { 
                return Core.Singleton.Document; 
            }
        }
        /// <summary>
        /// Set by PrepareEnvironment to the folder of the saved document file, or to the local
        /// application-data folder for a document without a path. It seeds both file dialogs and is
        /// the base of the family path that GetStampSymbol copies from.
        /// </summary>
        public string OperatingFolder { get; private set; }
        /// <summary>
        /// Read only by the help-button handler, which puts it into a message box.
        /// </summary>
        private string HelpUrl;

        /// <summary>
        /// On get die gerade untersuchten Kategorien
        /// </summary>
        public Dictionary<int, string> DocumentCategories
        { get; set; }

        /// <summary>
        /// On get die gerade untersuchten Unterkategorien
        /// </summary>
        public Dictionary<int, string> SubCategories
        { get; set; }
        /// <summary>
        /// On get wird die Typkategorien-Liste aktuell gehalten.
        /// </summary>
        public List<TypeCategory> TypeCategories
        { get; set; }

        /// <summary>
        /// On get wird die TitlebLock-Liste aktuell gehalten.
        /// </summary>
        public List<TitleBlock> TitleBlocks
        { get; set; }

        /// <summary>
        /// On get wird die Unterkategorienliste aktuell gehalten.
        /// </summary>
        public List<TypeSubCategory> TypeSubCategories
        { get; set; }

        /// <summary>
        /// On get wird die Type-Parameter-Liste aktuell gehalten.
        /// </summary>
        public List<TypeParameter> TypeParameters
        { get; set; }

        /// <summary>
        /// On get die ausgewählten Typenparameter
        /// </summary>
        public List<TypeParameter> SelectedParameters
        { get { return TypeParameters.Where(p => p.Checked).ToList(); } }

        /// <summary>
        /// On get die nicht ausgewählten Typenparamter
        /// </summary>
        public List<TypeParameter> UnselectedParameters
        { get { return TypeParameters.Where(p => !p.Checked).ToList(); } }

        /// <summary>
        /// Starts as the localized legend caption. CreateViewLegend replaces it with the numbered
        /// name it picks and numbers from that name on any later call, so the names run
        /// &lt;caption&gt;_001, then &lt;caption&gt;_001_001.
        /// </summary>
        private string typeCreatingName = Localization.CaptionLegend;

        /// <summary>
        /// The as-cast yields null when nothing is selected or the item is not a TypeCategory. The
        /// category handler returns on null, and LoadParameters then falls into its default case
        /// with an empty parameter list.
        /// </summary>
        public TypeCategory SelectedTypeCategory
        { 
            get { return cb_TypeCategory.SelectedItem as TypeCategory; } 
        }

        /// <summary>
        /// Null when no subcategory is selected; CreateViewSchedule then keeps every instance of
        /// the category instead of comparing type names.
        /// </summary>
        public TypeSubCategory SelectedTypeSubCategory
        { 
            get { return listbox_SubCategory.SelectedItem as TypeSubCategory; } 
        }

        /// <summary>
        /// CreateViewSheet uses the selected title block's ID as the sheet's title-block type, and
        /// SetFieldsOrderAndGrouping uses its Name as a filter value. A title block must therefore
        /// be selected before a legend is generated.
        /// </summary>
        public TitleBlock SelectedTitleBlock
        { 
            get { return cb_TitleBlocks.SelectedItem as TitleBlock; }
        }

        /// <summary>
        /// Get die eigene Masterlegende.
        /// </summary>
        public View SourceView { get; private set; }

        /// <summary>
        /// Get die Einstellungen, die im Dokument pro Nutzer gesetzt waren.
        /// Hier erfolgen die Persistierungen.
        /// </summary>
        public XmlDocument PreferencesXml { get; private set; }
        /// <summary>
        /// Path of the preferences XML. CreatePreferences sets it to the per-document file in local
        /// application data, and the load and save profile menu items replace it with the chosen
        /// file. LoadPreferences and SavePreferences both read and write this path.
        /// </summary>
        private string preferencesFileName;

        /// <summary>
        /// Get die Datei, in die hinein persistiert wird.
        /// </summary>
        public string PreferencesFileName
        { 
            get { return preferencesFileName; } 
        }

        /// <summary>
        /// Read by CreateViewSchedule to find the matching schedulable field, and by
        /// GetScheduleFilter to decide whether the filter value is parsed as a double or an integer
        /// or kept as text.
        /// </summary>
        public TypeParameter SelectedFilterByParameter
        { 
            get { return cb_FilterBy.SelectedItem as TypeParameter; } 
        }

        /// <summary>
        /// Its ParameterId is the field that SetFieldsOrderAndGrouping moves to the front. With no
        /// selection that method uses InvalidElementId, whose value -1 skips the counting loop
        /// there.
        /// </summary>
        public TypeParameter SelectedGroupByParameter
        { 
            get { return cb_GroupBy.SelectedItem as TypeParameter; } 
        }

        /// <summary>
        /// Enthält die Masterliste der gefundenen Filteroperatoren auf Mögliche Compare-Szenarien.
        /// </summary>
        public List<ScheduleOperatorInfo> Operators { get; private set; }

        /// <summary>
        /// Wraps the filtering checkbox. Assigning a value that differs from the current one raises
        /// cbx_UseFiltering_CheckedChanged, which passes the inverse to ChangeFilterVisibility.
        /// </summary>
        public bool UseFiltering
        {
            get { return cbx_UseFiltering.Checked; }
            set { cbx_UseFiltering.Checked = value; }
        }

        /// <summary>
        /// Same pattern for grouping: a changed value reaches ChangeGroupVisibility through
        /// cbx_GroupBy_CheckedChanged.
        /// </summary>
        public bool UseGrouping
        {
            get { return cbx_GroupBy.Checked; }
            set { cbx_GroupBy.Checked = value; }
        }


        /// <summary>
        /// Null until an operator list is bound and an item is chosen. CreateViewSchedule passes it
        /// to GetScheduleFilter, which reads its type.
        /// </summary>
        public ScheduleOperatorInfo SelectedFilterOperator
        { get { return cb_FilterOperator.SelectedItem as ScheduleOperatorInfo; } }

        /// <summary>
        /// Raw text of the value box. It is only parsed in GetScheduleFilter, according to the
        /// storage type of the filter-by parameter.
        /// </summary>
        public string FilterValue
        {
            get => tb_FilterValue.Text;
            set => tb_FilterValue.Text = value;
        }

        /// <summary>
        /// Both offsets are added to the title block's min and max before the halving in
        /// CreateViewSheet, so an offset moves the placed views by half its value. An X offset of 2
        /// shifts them 1 unit right.
        /// </summary>
        public double SheetTableOffsetX { get; set; }
        public double SheetTableOffsetY { get; set; }
        public double ScheduleCellFontSize { get; set; }
        public double ScheduleColumnFontSize { get; set; }
        public double ScheduleTitleFontSize { get; set; }

        #endregion

        #region Form

        /// <summary>
        /// Fills state in a required order. Fields and the operator table come first, then
        /// InitializeComponent creates the controls, and only after that can PrepareEnvironment set
        /// the dialog folders and LoadDataFromProject fill the controls. The filter and group
        /// settings read from the preferences are then overridden: no filter-by or group-by
        /// parameter is selected, filtering is on and grouping is off.
        /// </summary>
        public LegendCommandForm(View source, 
                                 Dictionary<int, string> categories,
                                 Dictionary<int, string> subcategories,
                                 string helpURL)
        {
            this.HelpUrl = helpURL;

            // Defaults for every property before the constructor arguments replace SourceView,
            // DocumentCategories and SubCategories; the font sizes and sheet offsets stay zero
            // here.
            Loading = false;
            OperatingFolder = null;
            SourceView = null;
            PreferencesXml = null;
            Operators = null;
            SheetTableOffsetX = 0;
            SheetTableOffsetY = 0;
            ScheduleCellFontSize = 0;
            ScheduleColumnFontSize = 0;
            ScheduleTitleFontSize = 0;

            this.SourceView = source;
            this.DocumentCategories = categories;
            this.SubCategories = subcategories;
            // Initialize operators
            this.Operators = new List<ScheduleOperatorInfo>();
            // The variable is reassigned to a new instance before each entry, so every list entry
            // is a separate object.
            ScheduleOperatorInfo oper = null;
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.Equal;
            oper.ecsoperator = "equals";
            oper.coshortname = "=";
            oper.coname = "equals";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.NotEqual;
            oper.ecsoperator = "does not equal";
            oper.coshortname = "!=";
            oper.coname = "does not equal";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.GreaterThan;
            oper.ecsoperator = "is greater than";
            oper.coshortname = ">";
            oper.coname = "is greater than";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.GreaterThanOrEqual;
            oper.ecsoperator = "is greater than or equal";
            oper.coshortname = ">=";
            oper.coname = "is greater than or equal";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.LessThan;
            oper.ecsoperator = "is less than";
            oper.coshortname = "<";
            oper.coname = "is less than";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.LessThanOrEqual;
            oper.ecsoperator = "is less than or equal";
            oper.coshortname = "<=";
            oper.coname = "is less than or equal";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.BeginsWith;
            oper.ecsoperator = "begins with";
            oper.coshortname = "|=";
            oper.coname = "begins with";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.NotBeginsWith;
            oper.ecsoperator = "does not begin with";
            oper.coshortname = "!|=";
            oper.coname = "does not begin with";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.EndsWith;
            oper.ecsoperator = "ends with";
            oper.coshortname = "|$";
            oper.coname = "ends with";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.NotEndsWith;
            oper.ecsoperator = "does not end with";
            oper.coshortname = "!|$";
            oper.coname = "ends not with";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.Contains;
            oper.ecsoperator = "contains";
            oper.coshortname = "||";
            oper.coname = "contains";
            Operators.Add(oper);
            oper = new ScheduleOperatorInfo();
            oper.type = ScheduleFilterType.NotContains;
            oper.ecsoperator = "does not contain";
            oper.coshortname = "!||";
            oper.coname = "does not contain";
            Operators.Add(oper);

            // Creates the controls and wires their handlers; everything below touches controls and
            // must follow it.
            InitializeComponent();

            // PrepareEnvironment runs before LoadDataFromProject so that OperatingFolder is
            // already set. LoadPreferences takes the folder from the file only while it is null,
            // and CreatePreferences writes the current folder into a new file.
            PrepareEnvironment();
            LoadDataFromProject();

            OFD.InitialDirectory = OperatingFolder;
            SFD.InitialDirectory = OperatingFolder;

            // Cleared after loading so that neither a filter-by nor a group-by parameter starts
            // selected.
            cb_FilterBy.SelectedItem = null;
            cb_GroupBy.SelectedItem = null;

            // These replace the checkbox states that LoadPreferences read from the file, so a
            // stored grouping or filtering flag does not carry into a new dialog.
            UseFiltering = true;
            UseGrouping = false;

            // Runs last, after InitializeComponent, because it walks the created control tree.
            AssignTooltipEventToAllControls();
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// On a new category, binds the document's instance parameters to it, then refills the
        /// subcategories and title blocks; LoadTitleBlocks also rebinds the schedulable-fields grid
        /// to the new category. The handler has no Loading guard of its own, so it also runs when
        /// LoadCategories sets the selection, transaction included.
        /// </summary>
        void cb_TypeCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedTypeCategory == null)
                return;

            // True only for a change made by the user; when LoadCategories sets the selection, the
            // notification below is skipped.
            bool refresh = !Loading;
            // Binding the category changes the document, so it runs in its own transaction here.
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Legende: Instanzparameter");
                // Adds this category to each existing per-instance parameter binding that lacks
                // it, so those parameters become available to the category's schedules.
                RefreshInstanceParameter(SelectedTypeCategory.CategoryID);
                t.Commit();
            }
            if (refresh)
            {
                RaiseScheduleBuildingDataChanged();
            }

            // The second call, with setfirst true, runs only when the first call left the list box
            // empty.
            LoadSubcategories(false);
            LoadTitleBlocks();
            if (listbox_SubCategory.Items.Count == 0)
                LoadSubcategories(true);
        }

        /// <summary>
        /// Ignored during refills; otherwise tells listeners that the schedule input changed.
        /// </summary>
        void lb_SubCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            if (Loading)
                return;
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// Has no Loading guard, so refilling the title blocks in LoadTitleBlocks also raises the
        /// notification.
        /// </summary>
        void cb_TitleBlocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// The legend is built before the dialog closes with OK. An exception from
        /// GenerateTypeLegend leaves the form open, because the two lines after it never run.
        /// </summary>
        void btn_Create_Click(object sender, EventArgs e)
        {
            GenerateTypeLegend();
            DialogResult = DialogResult.OK;
            Close();
        }

        void btn_Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Moves the selected parameter one row up. The row is removed,
        /// SetSelectedParameterOrderPosition receives the target index, and the row at that index
        /// is selected; for a selection at row 3 the target is 2. Row 0 cannot move.
        /// </summary>
        void btn_Up_Click(object sender, EventArgs e)
        {
            if (dg_Parameters.SelectedRows.Count <= 0)
                return;
            int index = dg_Parameters.SelectedRows[0].Index;
            if (index > 0)
            {
                dg_Parameters.Rows.RemoveAt(index);
                SetSelectedParameterOrderPosition(index - 1);
                dg_Parameters.Rows[index - 1].Selected = true;
                RaiseScheduleBuildingDataChanged();
            }
        }

        /// <summary>
        /// Mirror of btn_Up_Click. With five rows the last index is 4, so a selection at 4 stays
        /// where it is, and one at 2 goes to 3.
        /// </summary>
        void btn_Down_Click(object sender, EventArgs e)
        {
            if (dg_Parameters.SelectedRows.Count <= 0)
                return;
            int index = dg_Parameters.SelectedRows[0].Index;
            if (index < dg_Parameters.Rows.Count - 1)
            {
                dg_Parameters.Rows.RemoveAt(index);
                SetSelectedParameterOrderPosition(index + 1);
                dg_Parameters.Rows[index + 1].Selected = true;
                RaiseScheduleBuildingDataChanged();
            }
        }

        /// <summary>
        /// Appends the field under the current row of the schedulable-fields grid to the parameter
        /// list. Its position is one past the last row: with four rows it becomes position 4, and
        /// with none it becomes 0.
        /// </summary>
        void btn_AddColumn_Click(object sender, EventArgs e)
        {
            if (dg_SchedulableFields.SelectedRows.Count <= 0)
                return;

            int index = dg_SchedulableFields.SelectedRows[0].Index;

            SchedulableField field = (SchedulableField)SchedulableParameterBindingSource.Current;

            if (dg_Parameters.RowCount > 0)
            {
                // GetLastRow with DataGridViewElementStates.None matches every row, so this is the
                // index of the last row.
                int index_curr_top = dg_Parameters.Rows.GetLastRow(DataGridViewElementStates.None);
                AddColumnToSchedule(field, index_curr_top + 1);
            }
            else
            {
                AddColumnToSchedule(field, 0);
            }
        }

        /// <summary>
        /// Removes the selected parameter row unless its parameter belongs to the first document
        /// category or is read-only, then selects a neighbouring row and signals the change.
        /// </summary>
        void btn_RemoveColumn_Click(object sender, EventArgs e)
        {
            if (dg_Parameters.SelectedRows.Count <= 0)
                return;

            // The binding source's current item is the grid's selected row, because the grid is
            // full-row, single-select and bound to this source.
            TypeParameter tp = ParameterBindingSource.Current as TypeParameter;
            if (tp.CategoryID == DocumentCategories.First().Key)
                return;
            if (tp.Readonly)
                return;

            // Prefers the row above. Only for the top row does it fall back to index 1 of the
            // shortened list, and the range check skips the selection when that index no longer
            // exists, as when the only row is removed.
            int index = dg_Parameters.SelectedRows[0].Index;
            int index_new = index - 1;
            if (index_new < 0)
            {
                index_new = index + 1;
            }

            dg_Parameters.Rows.RemoveAt(index);
            if (index_new >= 0 && index_new < dg_Parameters.Rows.Count)
                dg_Parameters.Rows[index_new].Selected = true;
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// Copies an edited cell back into TypeParameters, with one branch per column; columns are
        /// addressed by casting DgParametersColumnHeaders members to column indexes. Edits made
        /// during a refill and header cells are ignored.
        /// </summary>
        private void dg_Parameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (Loading)
                return;
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;

            if (e.ColumnIndex == (int)DgParametersColumnHeaders.Grouping)
            {
                string group = dg_Parameters[e.ColumnIndex, e.RowIndex].Value as string;
                // The hidden ID column holds the UID string, which UidToId turns into the Id used
                // to find the parameter. Every grid row must therefore have its parameter in
                // TypeParameters.
                Int32 id = TypeParameter.UidToId(dg_Parameters[(int)DgParametersColumnHeaders.ID, e.RowIndex].Value as string);
                var tp = TypeParameters.Where(p => p.Id == id).FirstOrDefault();
                tp.Grouping = group;
            }


            if (e.ColumnIndex == (int)DgParametersColumnHeaders.DisplayName)
            {
                string name = dg_Parameters[e.ColumnIndex, e.RowIndex].Value as string;
                // The typed text is matched against the parameters' Name, not their DisplayName.
                // The display name is stored only when some parameter has exactly that Name;
                // otherwise a message names the current row's parameter and nothing is stored.
                var tp = TypeParameters.Where(p => name.Equals(p.Name) ).FirstOrDefault();
                if (tp == null)
                {
                    tp = ParameterBindingSource.Current as TypeParameter;
                    TaskDialog.Show(Core.AddInName, $"Parameter {tp.Name} wurde von außen geändert auf {name}.{Environment.NewLine}Bitte Eingabe prüfen.");
                }
                else
                {
                    tp.DisplayName = name;
                }
            }
            if (e.ColumnIndex == (int)DgParametersColumnHeaders.Value) // Text
            {
                string value = dg_Parameters[e.ColumnIndex, e.RowIndex].Value as string;
                var tp = ParameterBindingSource.Current as TypeParameter;
                if (tp != null)
                {
                    // Text values are kept only for rows whose CategoryID is -1; edits in the
                    // value column of other rows are not written back here.
                    if (tp.CategoryID == -1) // Noteblock
                    {
                        tp.Value = value;
                    }
                }
            }

            if (e.ColumnIndex == (int)DgParametersColumnHeaders.Width)
            {
                // The cast expects a double in the cell, which dg_Parameters_CellValidating stores
                // before this event fires. Width is written only when it differs.
                double width = (double)dg_Parameters[e.ColumnIndex, e.RowIndex].Value;
                Int32 id = TypeParameter.UidToId(dg_Parameters[(int)DgParametersColumnHeaders.ID, e.RowIndex].Value as string);
                var tp = TypeParameters.Where(p => p.Id == id).FirstOrDefault();
                if (tp.Width != width)
                {
                    tp.Width = (double)width;
                }
            }
        }

        void LegendCommandForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Passes the inverse of the check state, so checking grouping calls
        /// ChangeGroupVisibility(false); FactorySettings passes true when it resets.
        /// </summary>
        private void cbx_GroupBy_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGroupVisibility(!cbx_GroupBy.Checked);
        }

        private void cbx_UseFiltering_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFilterVisibility(!cbx_UseFiltering.Checked);
        }

        private void cb_FilterBy_SelectedValueChanged(object sender, EventArgs e)
        {
            RaiseScheduleBuildingDataChanged();
        }

        void cb_GroupBy_SelectedValueChanged(object sender, EventArgs e)
        {
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// After a file is picked it becomes the preferences path and everything is reloaded.
        /// LoadPreferences fills the category, subcategory and title-block data only while they are
        /// null. A profile loaded here therefore updates the grouping and filtering checkboxes but
        /// keeps the lists already in memory.
        /// </summary>
        void mi_LoadProfile_Click(object sender, EventArgs e)
        {
            DialogResult res = OFD.ShowDialog();
            if (res == DialogResult.OK)
            {
                preferencesFileName = OFD.FileName;

                LoadDataFromProject();
            }
        }

        /// <summary>
        /// Writes the in-memory lists into the current preferences file first, then lets the user
        /// pick another path and saves the same XML there; that path becomes the current file.
        /// Cancelling the dialog still leaves the first save in place.
        /// </summary>
        void mi_SaveProfil_Click(object sender, EventArgs e)
        {
            // Aktuell im Modell
            SavePreferences();

            // Datei umschalten
            SFD.FileName = PreferencesFileName;
            DialogResult res = SFD.ShowDialog();
            if (res == DialogResult.OK)
            {
                preferencesFileName = SFD.FileName;
                PreferencesXml.Save(PreferencesFileName);
            }
        }

        /// <summary>
        /// The options dialog is modal and receives this form; the change signal follows only after
        /// it closes.
        /// </summary>
        void mi_Options_Click(object sender, EventArgs e)
        {
            new OptionsForm(this).ShowDialog(this);
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// Checks edits to the width column before they are committed. Parsable text is stored as a
        /// double in the cell and in the current parameter's Width; anything under 5 is raised to 5
        /// and a dialog is shown. Unparsable text restores the parameter's width and sets row error
        /// text. e.Cancel is never set, so the edit always ends. Examples: 3 becomes 5, 12.5 stays
        /// 12.5 with a dot decimal culture, and abc keeps the old width.
        /// </summary>
        private void dg_Parameters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (Loading)
                return;
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;

            if (e.ColumnIndex == (int)DgParametersColumnHeaders.Width)         // Width
            {
                var id = dg_Parameters[(int)DgParametersColumnHeaders.ID, e.RowIndex].Value as string;              // ID
                Int32 catid = TypeParameter.UidToId(id);
                var tp = ParameterBindingSource.Current as TypeParameter;
                // Rows whose UID maps to -1 are left unvalidated.
                if (catid == -1)
                    return;

                Double d = 0;
                // Double.TryParse below uses the current culture, so the decimal separator follows
                // the user's settings.
                string text = (e.FormattedValue as string).Trim();

                if (Double.TryParse(text, out d))
                {
                    dg_Parameters.Rows[e.RowIndex].ErrorText = null;
                    dg_Parameters[e.ColumnIndex, e.RowIndex].Value = d;

                    if (d < 5)
                    {
                        d = 5;
                        dg_Parameters[e.ColumnIndex, e.RowIndex].Value = d;
                        TaskDialog td = new TaskDialog("Column width");
                        td.MainContent = "Column width less then 5 mm. Value is reset to 5 mm per default.";
                        td.CommonButtons = TaskDialogCommonButtons.Close;
                        td.DefaultButton = TaskDialogResult.Close;
                        td.Show();
                    }
                    tp.Width = d;
                }
                else
                {
                    dg_Parameters[e.ColumnIndex, e.RowIndex].Value = tp.Width;
                    dg_Parameters.Rows[e.RowIndex].ErrorText = "Not a number. Column width will not be changed.";
                }
            }
        }


        private void OnLegendCommandFormHelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Eventargs: Cancel. If set to true by the handler,the HelpButtonClicked event will be suppressed and will not be processed further.

            MessageBox.Show($"Please visit the repo under {HelpUrl}.");
            e.Cancel = true;
        }

        private void cb_FilterOperator_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A double click on a schedulable field adds it, as the add button does; that handler
        /// ignores its sender and arguments, so nulls are passed.
        /// </summary>
        private void dg_SchedulableFields_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btn_AddColumn_Click(null, null);
        }

        /// <summary>A schedulable field's name column: the field gives its name only for a document.</summary>
        private void dg_SchedulableFields_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The negative-row check excludes header cells, and the pattern match leaves rows
            // whose bound item is not a SchedulableField unchanged.
            if (e.ColumnIndex == dg_Schedulables_NameColumn.Index && e.RowIndex >= 0 && dg_SchedulableFields.Rows[e.RowIndex].DataBoundItem is SchedulableField field)
                e.Value = field.GetName(Document);
        }

        /// <summary>
        /// A double click removes the parameter row through the same checks as the remove button.
        /// </summary>
        private void dg_Parameters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btn_RemoveColumn_Click(null, null);
        }

        /// <summary>
        /// FactorySettings runs only when the user confirms with OK.
        /// </summary>
        private void mi_ClearProfile_Click(object sender, EventArgs e)
        {
            // Continue only if proc is OK.
            TaskDialogResult res = TaskDialog.Show(Core.AddInName, 
                "This will reset the settings to a default value.\nAre you sure?",
                TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel);
            if (res != TaskDialogResult.Ok)
                return;

            FactorySettings();
        }

        /// <summary>
        /// Reloads on every key release, including keys that do not change the text. The match in
        /// LoadParameters is a case-sensitive substring test on Name.
        /// </summary>
        private void tb_Search_KeyUp(object sender, KeyEventArgs e)
        {
            // Nachladen der Parameter mit Sucheingabe.
            LoadParameters(tb_Search.Text);
        }
        #endregion

        #region Utility

        /// <summary>
        /// Reset to the initial state of the UI and data model.
        /// </summary>
        /// <param name="reload">Refresh categories and subcategories as to whether Subcategory DropDown is visible.</param>
        public void FactorySettings(bool reload = true)
        {
            // Held through the whole reset. LoadDataFromProject and the Load calls below each
            // clear it on exit, and the last line clears it again.
            Loading = true;

            // The lists are emptied but stay non-null. LoadPreferences fills them from the file
            // only while they are null, so it does not refill them below.
            TitleBlocks.Clear();
            TypeCategories.Clear();
            TypeSubCategories.Clear();
            TypeParameters.Clear();
            // The source legend is picked again as the command picked it at the start.
            SourceView = Service.GetApropriateLegendView();

            LoadDataFromProject();

            // Remove sorters and filters to baseline
            ChangeGroupVisibility(true);
            ChangeFilterVisibility(true);

            // Reload lists
            if (reload)
            {
                LoadCategories(true);
                LoadSubcategories(true);
                LoadParameters();
            }

            // Set Filter-waygates
            ScheduleOperatorInfo info = Operators[0];
            TypeParameter first = cb_FilterBy.SelectedItem as TypeParameter;
            UpdateOperatorDatasource(first, info);
            Loading = false;
        }

        /// <summary>
        /// Document.PathName is empty for a document that was never saved, which sends the folder
        /// to local application data.
        /// </summary>
        public void PrepareEnvironment()
        {
            // Select source view located a model folder or local of the current user
            OperatingFolder = string.IsNullOrEmpty(Document.PathName) ? string.Empty : Path.GetDirectoryName(Document.PathName);
            // Datamodel-Folder not set, take local APPDATA
            if (string.IsNullOrEmpty(OperatingFolder))
            {
                OperatingFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            OFD.InitialDirectory = OperatingFolder;
            SFD.InitialDirectory = OperatingFolder;
        }

        /// <summary>
        /// Order matters. Preferences create the lists, LoadCategories may then select a category,
        /// and LoadTitleBlocks and LoadParameters read SelectedTypeCategory to bind the schedulable
        /// fields and to choose the parameter order.
        /// </summary>
        public void LoadDataFromProject(bool externalProfile = false)
        {
            // Load configuration and 
            // then categories and parameters.
            LoadPreferences(true, true);
            LoadProjectData();
            LoadCategories(false);
            LoadTitleBlocks();
            LoadSubcategories(false);
            LoadParameters();
        }

        public void UpdatePreferences()
        {
        }

        /// <summary>
        /// Builds a default preferences XML from the current in-memory state and saves it to the
        /// add-in and document-title file in local application data, which also becomes the current
        /// path. It does nothing while PreferencesXml is loaded, so LoadPreferences sets that to
        /// null before calling it to force a new file. XmlDocument.Save overwrites any existing
        /// file of that name.
        /// </summary>
        public void CreatePreferences()
        {
            if (PreferencesXml != null)
            {
                return;
            }

            // One xml-preference per user and revit-document-name.
            string tempPath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            
            
            string xmlPreferences = String.Format("{0}_{1}.xml", Core.AddInName, Document.Title);
            string xmlFileName = Path.Combine(tempPath, xmlPreferences);
            preferencesFileName = xmlFileName;

            // Create structure with Origin located in source code
            PreferencesXml = new XmlDocument();
            XmlElement root = PreferencesXml.CreateElement("Legend-Preferences");
            PreferencesXml.AppendChild(root);

            XmlElement element_Debugging = PreferencesXml.CreateElement("Debugging");
            element_Debugging.SetAttribute("Loading", Loading.ToString());
            root.AppendChild(element_Debugging);

            XmlElement root_OperatingFolder = PreferencesXml.CreateElement("OperatingFolder");
            root_OperatingFolder.InnerText = OperatingFolder;
            root.AppendChild(root_OperatingFolder);

            XmlElement root_DocumentCategories = PreferencesXml.CreateElement("DocumentCategories");
            // A null or empty dictionary still writes an empty DocumentCategories element, which
            // LoadPreferences needs because it uses the node without checking it for null.
            if (DocumentCategories != null && DocumentCategories.Count > 0)
            {
                foreach (int k in DocumentCategories.Keys)
                {
                    XmlElement el_cat = PreferencesXml.CreateElement("DocumentCategory");
                    el_cat.SetAttribute("CategoryName", DocumentCategories[k]);
                    el_cat.SetAttribute("CategoryID", k.ToString());
                    root_DocumentCategories.AppendChild(el_cat);
                }
            }
            root.AppendChild(root_DocumentCategories);

            XmlElement root_TG_Settings = PreferencesXml.CreateElement("TitleBlockGrouping_Settings");
            XmlElement el_tg_SubCatGrouping = PreferencesXml.CreateElement("Subcategory-Grouping");
            // Booleans are written with bool.ToString, giving True or False, which
            // Convert.ToBoolean in LoadPreferences parses back.
            el_tg_SubCatGrouping.InnerText = cbx_GroupBy.Checked.ToString();
            root_TG_Settings.AppendChild(el_tg_SubCatGrouping);

            XmlElement el_tg_SubCatFiltering = PreferencesXml.CreateElement("Subcategory-Filtering");
            el_tg_SubCatFiltering.InnerText = cbx_UseFiltering.Checked.ToString();
            root_TG_Settings.AppendChild(el_tg_SubCatFiltering);
            root.AppendChild(root_TG_Settings);

            XmlElement root_SubCategories = PreferencesXml.CreateElement("Subcategories");
            if (SubCategories != null && SubCategories.Count > 0)
            {
                foreach (int id in SubCategories.Keys)
                {
                    XmlElement el_subcat = PreferencesXml.CreateElement("Subcategory");
                    el_subcat.SetAttribute("ID", id.ToString());
                    el_subcat.SetAttribute("Subcategory", SubCategories[id].ToString());

                    root_SubCategories.AppendChild(el_subcat);
                }
            }
            root.AppendChild(root_SubCategories);

            XmlElement root_TitleBlocks = PreferencesXml.CreateElement("TitleBlocks");
            if (TitleBlocks != null && TitleBlocks.Count > 0)
            {
                foreach (TitleBlock ent in TitleBlocks)
                {
                    XmlElement el_ent = PreferencesXml.CreateElement("TitleBlock");
                    el_ent.SetAttribute("ID", ent.ID.ToString());

                    el_ent.SetAttribute("Name", ent.Name);

                    root_TitleBlocks.AppendChild(el_ent);
                }
            }
            root.AppendChild(root_TitleBlocks);

            // Each TypeCategory element carries TypeSubcategory and TypeParameterClass children.
            // LoadPreferences reads both with SelectSingleNode, so neither may be left out.
            XmlElement root_Typecategories = PreferencesXml.CreateElement("TypeCategories");
            if (TypeCategories != null && TypeCategories.Count > 0)
            {
                foreach (TypeCategory cat in TypeCategories)
                {
                    XmlElement el_tc = PreferencesXml.CreateElement("TypeCategory");
                    el_tc.SetAttribute("CategoryName", cat.CategoryName);
                    el_tc.SetAttribute("CategoryID", cat.CategoryID.ToString());

                    XmlElement el_tsc = PreferencesXml.CreateElement("TypeSubcategory");
                    el_tsc.InnerText = cat.Subcategory;
                    el_tc.AppendChild(el_tsc);
                    
                    XmlElement el_tpclass = PreferencesXml.CreateElement("TypeParameterClass");
                    el_tpclass.InnerText = cat.TypeParameterClass;
                    el_tc.AppendChild(el_tpclass);

                    root_Typecategories.AppendChild(el_tc);
                }
            }

            // These list entries share their element name with the child under each TypeCategory.
            // LoadPreferences selects each set relative to its own parent, and a relative XPath
            // name matches only direct children, which keeps them apart.
            XmlElement root_Typesubcategories = PreferencesXml.CreateElement("TypeSubcategories");
            if (TypeSubCategories != null && TypeSubCategories.Count > 0)
            {
                foreach (TypeSubCategory subcat in TypeSubCategories)
                {
                    XmlElement el_tsc = PreferencesXml.CreateElement("TypeSubcategory");
                    el_tsc.SetAttribute("CategoryName", subcat.CategoryName);
                    el_tsc.SetAttribute("CategoryID", subcat.CategoryID.ToString());

                    root_Typesubcategories.AppendChild(el_tsc);
                }
            }

            XmlElement root_TypeParameters = PreferencesXml.CreateElement("TypeParameters");
            // The three list containers are appended only here, after all of them are built, so in
            // the file they follow TitleBlocks in this order.
            root.AppendChild(root_Typecategories);
            root.AppendChild(root_Typesubcategories);
            root.AppendChild(root_TypeParameters);
            // The null-coalescing fallback writes an empty TypeParameters element when the list
            // does not exist yet, as during the constructor's first load. LoadPreferences does not
            // read these entries back and always starts TypeParameters empty.
            foreach (TypeParameter tp in this.TypeParameters ?? new List<TypeParameter>())
            {
                XmlElement el_type = PreferencesXml.CreateElement("TypeParameter");
                el_type.SetAttribute("CategoryName", tp.CategoryName);
                el_type.SetAttribute("CategoryID", tp.CategoryID.ToString());
                root_TypeParameters.AppendChild(el_type);
            }

            PreferencesXml.Save(preferencesFileName);
        }

        /// <summary>
        /// Refills the category combo from TypeCategories and binds the parameter grid to
        /// TypeParameters. When document categories are present, each added item leads to a
        /// SelectedValue assignment using the key of the document category with the item's name.
        /// FirstOrDefault on a key-value pair gives key 0 when no name matches, not null, and any
        /// exception falls back to the first item.
        /// </summary>
        public void LoadCategories(bool setfirst)
        {
            Loading = true;

            // Categories
            IList it = cb_TypeCategory.Items;
            it.Clear();
            foreach (TypeCategory cat in TypeCategories)
            {
                int nextindex = cb_TypeCategory.Items.Add(cat);

                if (DocumentCategories != null && DocumentCategories.Count > 0)
                {
                    try
                    {
                        var f = DocumentCategories.Where(p => p.Value == cat.CategoryName).FirstOrDefault();
                        cb_TypeCategory.SelectedValue = f.Key;
                    }
                    catch
                    {
                        cb_TypeCategory.SelectedIndex = 0;
                    }
                }
                else if (setfirst)
                {
                    if (cb_TypeCategory.SelectedIndex != 0)
                    {
                        cb_TypeCategory.SelectedIndex = 0;
                    }
                }
            }

            // Prepare bindingsource
            ParameterBindingSource.DataSource = TypeParameters;
            dg_Parameters.DataSource = ParameterBindingSource;

            Loading = false;
        }

        /// <summary>
        /// Refills the title-block combo, selecting the first title block when none is selected, and
        /// sets the display and value members of the group-by and filter combos. The
        /// schedulable-fields grid is bound to the fields of the chosen category.
        /// </summary>
        public void LoadTitleBlocks()
        {
            Loading = true;

            // TitleBlocks
            IList it = cb_TitleBlocks.Items;
            it.Clear();
            cb_TitleBlocks.DisplayMember = "Name";
            cb_TitleBlocks.ValueMember = "ID";
            foreach (TitleBlock cat in TitleBlocks)
            {
                int nextindex = cb_TitleBlocks.Items.Add(cat);

                if (DocumentCategories != null && DocumentCategories.Count > 0)
                {
                    try
                    {
                        // SelectedValue is compared with TitleBlock.ID through the ValueMember set
                        // above, and it is reassigned only once a value is already selected.
                        // Otherwise the check after the loop selects the first title block.
                        if (cb_TitleBlocks.SelectedValue != null)
                        {
                            cb_TitleBlocks.SelectedValue = DocumentCategories.Keys.ToList()[0]; 
                        }
                    }
                    catch
                    {
                        cb_TitleBlocks.SelectedIndex = 0;
                    }
                }
            }
            if (cb_TitleBlocks.SelectedIndex < 0 && cb_TitleBlocks.Items.Count > 0)
                cb_TitleBlocks.SelectedIndex = 0;

            // Sorters
            cb_GroupBy.DisplayMember = "Name";
            cb_GroupBy.ValueMember = "CategoryID";

            // Filters
            cb_FilterBy.DisplayMember = "Name";
            cb_FilterBy.ValueMember = "CategoryID";

            // GetSchedulableFields receives the selected category, which is null when none is
            // selected.
            SchedulableParameterBindingSource.DataSource = GetSchedulableFields(SelectedTypeCategory);
            dg_SchedulableFields.DataSource = SchedulableParameterBindingSource;

            Loading = false;
        }

        /// <summary>
        /// Refills the subcategory list box in the same way LoadCategories fills the category
        /// combo, with CategoryID as the value member. Selection changes made here reach
        /// lb_SubCategory_SelectedValueChanged while Loading is true, so they raise no
        /// notification.
        /// </summary>
        public void LoadSubcategories(bool setfirst)
        {
            Loading = true;

            // Subcategories
            listbox_SubCategory.ClearSelected();
            IList it = listbox_SubCategory.Items;
            it.Clear();
            listbox_SubCategory.DisplayMember = "Name";
            listbox_SubCategory.ValueMember = "CategoryID";
            foreach (TypeSubCategory cat in TypeSubCategories)
            {
                var nextindex = listbox_SubCategory.Items.Add(cat);

                if (SubCategories != null && SubCategories.Count > 0)
                {
                    try
                    {
                        // As in LoadCategories, an unmatched name yields key 0 rather than null.
                        var f = SubCategories.Where(p => p.Value == cat.CategoryName).FirstOrDefault();
                        listbox_SubCategory.SelectedValue = f.Key;
                    }
                    catch
                    {
                        listbox_SubCategory.SelectedIndex = 0;
                    }
                }
                else if (setfirst)
                {
                    if (listbox_SubCategory.SelectedIndex != 0)
                    {
                        listbox_SubCategory.SelectedIndex = 0;
                    }
                }
            }

            Loading = false;
        }

        /// <summary>
        /// Clears and rebuilds TypeParameters with a fixed default order that depends on the
        /// TypeParameterClass of the selected category, adding each parameter that matches the
        /// search through the grid's binding source, which gives it its row. Loading suppresses
        /// the cell handlers while rows are added.
        /// </summary>
        public void LoadParameters(string searchphrase = null)
        {
            Loading = true;

            // Once LoadCategories has bound the source to TypeParameters, this clear empties that
            // list too, so the rows are rebuilt only from sortedList.
            ParameterBindingSource.Clear();

            dg_Parameters_CheckedColumn.ValueType = typeof(bool);

            // Read parameters and initialize group and order
            var allcat = TypeParameters.Where(p => p.CategoryName.Equals("ALL")).ToList();

            // Order full list by parameter type.
            var sortedList = new List<TypeParameter>();
            // A null category or an unknown class falls into default and leaves sortedList empty,
            // so the grid shows no rows. Each SetTypeParameterDefaultOrder call is passed one
            // built-in parameter, in the listed order. Text and NoteBlock share one sequence, and
            // Floor, FloorSlab and Wall share another.
            switch (SelectedTypeCategory?.TypeParameterClass)
            {
                case "Text":
                case "NoteBlock":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_WIDTH);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.LINE_PEN);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    break;
                case "Door":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_WIDTH);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_HEIGHT);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_MODEL);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_STYLE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_OPERATION_TYPE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_FINISH);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    break;
                // After its own width and height, Window uses the same style, operation and finish
                // parameters as Door.
                case "Window":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.WINDOW_WIDTH);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.WINDOW_HEIGHT);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_MODEL);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_STYLE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_OPERATION_TYPE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.DOOR_FINISH);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    break;
                case "Ceiling":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_MODEL);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_MATERIAL_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
                    break;
                case "Floor":
                case "FloorSlab":
                case "Wall":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_MODEL);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_MATERIAL_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
                    break;
                case "Roof":
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.TEXT_FONT_SIZE);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_MODEL);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_BASE_LEVEL_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_MATERIAL_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ROOF_VOLUME_COMPUTATIONS_PARAM);
                    SetTypeParameterDefaultOrder(sortedList, DocumentCategories, BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    break;
                default:
                    break;
            }

            // The sorted parameters that match the search go into the list through the grid's binding source.
            foreach (TypeParameter tp in sortedList)
            {
                // With a non-empty search phrase, rows whose Name is null or lacks the phrase are
                // skipped. Contains is ordinal and case-sensitive here, so Door does not match
                // door.
                if (!string.IsNullOrEmpty(searchphrase) && (tp.Name == null || !tp.Name.Contains(searchphrase)))
                    continue;

                // Set inside the loop, so the name column widens from its designer weight of 50 to
                // 100 as soon as one parameter passes the search.
                dg_Parameters_NameColumn.FillWeight = 100;
                // Text-note-type rows have CategoryID -1, CategoryName TEXT and no equal entry
                // among the ALL parameters. The category name is replaced from
                // DocumentCategories[-1], which throws if that key is missing; value and width
                // stay editable. The break ends the loop after the first such row, so parameters
                // later in sortedList are not added.
                if (tp.CategoryID == -1 
                    && allcat.Where(p => p.Equals(tp)).ToList().Count == 0  // Unique-Criteria.
                    && tp.CategoryName.Equals("TEXT")
                    )
                {
                    tp.CategoryName = DocumentCategories[tp.CategoryID];
                    int nrow = ParameterBindingSource.Add(tp);
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.DisplayValue].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Order].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.ID].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Value].ReadOnly = false;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Width].ReadOnly = false;
                    break;
                }
                else if (allcat.Where(p => p.Id == tp.Id).ToList().Count > 0 && allcat.Where(p => tp.Equals(p)).ToList().Count == 0)
                {
                    int nrow = ParameterBindingSource.Add(tp);
                    DataGridViewCheckBoxCell celinner = dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Check] as DataGridViewCheckBoxCell;
                    celinner.Value = celinner.TrueValue;
                    celinner.ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.ID].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.DisplayName].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Value].ReadOnly = false;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Width].ReadOnly = false;
                }
                else
                {
                    int nrow = ParameterBindingSource.Add(tp);
                    var inner = dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Check] as DataGridViewCheckBoxCell;
                    inner.ReadOnly = false;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.ID].ReadOnly = true;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.DisplayName].ReadOnly = false;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Value].ReadOnly = false;
                    dg_Parameters.Rows[nrow].Cells[(int)DgParametersColumnHeaders.Width].ReadOnly = false;
                }
            }

            Loading = false;
        }

        /// <summary>
        /// Laden und Validieren der Persistierungsdaten.
        /// </summary>
        /// <param name="create">true zum Erzeugen bei einem Mißerfolg des Lesens.</param>
        /// <param name="errordlg">true zum Anzeigen eines Fehlerdialogs.</param>
        /// <returns>true wenn Lesen erfolgreich, sonst false.</returns>
        public bool LoadPreferences(bool create, bool errordlg)
        {
            Loading = true;

            // Search for user newly saved file.
            // One xml-preference per user and revit-document-name.
            bool exists = (preferencesFileName != null && File.Exists(preferencesFileName));
            if (exists == false)
            {
                CreatePreferences();
            }

            // Launch loading of the preferences.
            PreferencesXml = new XmlDocument();
            // Without a resolver, references to external DTDs or entities in the file are not
            // fetched.
            PreferencesXml.XmlResolver = null;
            try
            {
                PreferencesXml.Load(PreferencesFileName);
            }
            catch
            {
                // With create set, a default file is written and loaded instead. PreferencesXml is
                // nulled first because CreatePreferences returns early otherwise.
                // CreatePreferences also resets the path to the default per-document file, and
                // this second Load is outside the try block, so its failure propagates.
                if (create)
                {
                    PreferencesXml = null;
                    CreatePreferences();
                    PreferencesXml = new XmlDocument();
                    PreferencesXml.XmlResolver = null;
                    PreferencesXml.Load(PreferencesFileName);
                }
                else
                {
                    // Without create, the method returns false, showing a dialog only when
                    // errordlg is set.
                    if (errordlg)
                        TaskDialog.Show(Core.AddInName, $"No preferences could be loaded or created from file {PreferencesFileName}");

                    Loading = false;

                    return false;
                }
            }

            XmlElement root = PreferencesXml.DocumentElement;

            // Folder
            if (OperatingFolder == null)
                OperatingFolder = root.SelectSingleNode("OperatingFolder")?.InnerText;

            // Read from the file only when the constructor received no dictionary. Dictionary.Add
            // throws on a repeated CategoryID, and a missing DocumentCategories node throws on
            // SelectNodes.
            if (DocumentCategories == null)
            {
                DocumentCategories = new Dictionary<int, string>();
                XmlNode dcnode = root.SelectSingleNode("DocumentCategories");
                XmlNodeList list = dcnode.SelectNodes("DocumentCategory");
                foreach (XmlNode item in list)
                {
                    string catid = item.Attributes["CategoryID"].Value;
                    string name = item.Attributes["CategoryName"].Value;
                    DocumentCategories.Add(Convert.ToInt32(catid), name);
                }
            }

            // The grouping settings node and both of its children must exist. Convert.ToBoolean
            // accepts True or False in any case and throws on other text. Assigning Checked raises
            // the checkbox handlers when the value changes.
            XmlNode root_Tbg_settings = root.SelectSingleNode("TitleBlockGrouping_Settings");

            XmlNode el_tg_SubcatGrouping = root_Tbg_settings.SelectSingleNode("Subcategory-Grouping");
            cbx_GroupBy.Checked = Convert.ToBoolean(el_tg_SubcatGrouping.InnerText);

            XmlNode el_tg_SubcatFiltering = root_Tbg_settings.SelectSingleNode("Subcategory-Filtering");
            cbx_UseFiltering.Checked = Convert.ToBoolean(el_tg_SubcatFiltering.InnerText);

            // Subcategories
            if (SubCategories == null)
            {
                // As with the other lists, Subcategories is read only while null and is keyed by
                // ID; a repeated ID throws.
                SubCategories = new Dictionary<int, string>();
                XmlNode scnode = root.SelectSingleNode("Subcategories");
                XmlNodeList list = scnode.SelectNodes("Subcategory");
                foreach (XmlNode item in list)
                {
                    int catid = Convert.ToInt32(item.Attributes["ID"].Value);
                    string name = item.Attributes["Subcategory"].Value;
                    SubCategories.Add(catid, name);
                }
            }

            // TitleBlocks
            if (TitleBlocks == null)
            {
                // Every entry needs ID and Name attributes; a non-numeric ID throws in
                // Convert.ToInt32.
                TitleBlocks = new List<TitleBlock>();
                XmlNode tcnode = root.SelectSingleNode("TitleBlocks");
                XmlNodeList list = tcnode.SelectNodes("TitleBlock");
                foreach (XmlNode ent in list)
                {
                    TitleBlock e = new TitleBlock();
                    e.ID = Convert.ToInt32(ent.Attributes["ID"].Value);
                    e.Name = ent.Attributes["Name"].Value;
                    TitleBlocks.Add(e);
                }
            }

            // Categories
            if (TypeCategories == null)
            {
                // Each category entry needs both attributes and both child elements that
                // CreatePreferences writes; a missing one throws a null reference here.
                TypeCategories = new List<TypeCategory>();
                XmlNode tcnode = root.SelectSingleNode("TypeCategories");
                XmlNodeList list = tcnode.SelectNodes("TypeCategory");
                foreach (XmlNode item in list)
                {
                    TypeCategory tc = new TypeCategory();
                    tc.CategoryName = item.Attributes["CategoryName"].Value;
                    tc.CategoryID = Convert.ToInt32(item.Attributes["CategoryID"].Value);
                    tc.Subcategory = item.SelectSingleNode("TypeSubcategory").InnerText;
                    tc.TypeParameterClass = item.SelectSingleNode("TypeParameterClass").InnerText;
                    TypeCategories.Add(tc);
                }
            }

            // Subcategories
            if (TypeSubCategories == null)
            {
                TypeSubCategories = new List<TypeSubCategory>();
                XmlNode tcnode = root.SelectSingleNode("TypeSubcategories");
                XmlNodeList list = tcnode.SelectNodes("TypeSubcategory");
                foreach(XmlNode item in list)
                {
                    TypeSubCategory tsc = new TypeSubCategory();
                    tsc.CategoryName = item.Attributes["CategoryName"].Value;
                    tsc.CategoryID = Convert.ToInt32(item.Attributes["CategoryID"].Value);
                    TypeSubCategories.Add(tsc);
                }
            }

            // Parameters
            if (TypeParameters == null)
            {
                // TypeParameters is never read from the file; it only gets an empty list if none
                // exists.
                TypeParameters = new List<TypeParameter>();
            }

            Loading = false;

            return true;
        }

        /// <summary>
        /// Rewrites the TypeCategories, TypeSubcategories, TitleBlocks, Subcategories and
        /// TypeParameters sections of the loaded XML from memory and saves to the current path; all
        /// five nodes must exist. The grouping and filtering flags, DocumentCategories and
        /// OperatingFolder are not updated, so they keep the values written when the file was
        /// created.
        /// </summary>
        public void SavePreferences()
        {
            // XmlConvert writes lower-case false, unlike the bool.ToString used for the other
            // flags.
            PreferencesXml.DocumentElement.SetAttribute("AllowMovingGroupToEnd", System.Xml.XmlConvert.ToString(false));

            XmlNode root_Typecategories = PreferencesXml.DocumentElement.SelectSingleNode("TypeCategories");
            // RemoveAll clears both the children and any attributes of the node before it is
            // refilled.
            root_Typecategories.RemoveAll();
            foreach (TypeCategory cat in TypeCategories)
            {
                XmlElement el_tc = PreferencesXml.CreateElement("TypeCategory");
                el_tc.SetAttribute("CategoryName", cat.CategoryName);
                el_tc.SetAttribute("CategoryID", cat.CategoryID.ToString());

                XmlElement el_tsc = PreferencesXml.CreateElement("TypeSubcategory");
                el_tsc.InnerText = cat.Subcategory;
                el_tc.AppendChild(el_tsc);

                XmlElement el_tpclass = PreferencesXml.CreateElement("TypeParameterClass");
                el_tpclass.InnerText = cat.TypeParameterClass;
                el_tc.AppendChild(el_tpclass);

                root_Typecategories.AppendChild(el_tc);
            }

            XmlNode root_Typesubcategories = PreferencesXml.DocumentElement.SelectSingleNode("TypeSubcategories");
            root_Typesubcategories.RemoveAll();
            foreach (TypeSubCategory subcat in TypeSubCategories)
            {
                XmlElement el_tsc = PreferencesXml.CreateElement("TypeSubcategory");
                el_tsc.SetAttribute("CategoryName", subcat.CategoryName);
                el_tsc.SetAttribute("CategoryID", subcat.CategoryID.ToString());

                root_Typesubcategories.AppendChild(el_tsc);
            }

            XmlNode root_TitleBlocks = PreferencesXml.DocumentElement.SelectSingleNode("TitleBlocks");
            root_TitleBlocks.RemoveAll();
            foreach(TitleBlock ent in TitleBlocks)
            {
                XmlElement el_tc = PreferencesXml.CreateElement("TitleBlock");
                el_tc.SetAttribute("ID", ent.ID.ToString());
                el_tc.SetAttribute("Name", ent.Name);

                root_TitleBlocks.AppendChild(el_tc);
            }

            XmlNode SubCats = PreferencesXml.DocumentElement.SelectSingleNode("Subcategories");
            SubCats.RemoveAll();
            foreach (int id in SubCategories.Keys)
            {
                XmlElement el_subcat = PreferencesXml.CreateElement("Subcategory");
                el_subcat.SetAttribute("ID", id.ToString());
                el_subcat.SetAttribute("Subcategory", SubCategories[id].ToString());

                SubCats.AppendChild(el_subcat);
            }
            
            XmlNode root_TypeParameters = PreferencesXml.DocumentElement.SelectSingleNode("TypeParameters");
            root_TypeParameters.RemoveAll();
            foreach (TypeParameter tp in TypeParameters)
            {
                XmlElement el_type = PreferencesXml.CreateElement("TypeParameter");
                el_type.SetAttribute("CategoryName", tp.CategoryName);
                el_type.SetAttribute("CategoryID", tp.CategoryID.ToString());
                root_TypeParameters.AppendChild(el_type);
            }

            PreferencesXml.Save(preferencesFileName);
        }

        /// <summary>
        /// Appends _001, _002 and so on to the template until no non-type view of exactly the given
        /// runtime type has that name, and returns the first free one. If &lt;template&gt;_001
        /// exists, the result is &lt;template&gt;_002. The 000 format pads to three digits, and
        /// past 999 the number simply gets longer. The collector is enumerated again on each pass.
        /// </summary>
        public string CreateUniqueViewName(Type type, string template)
        {
            int i = 1;
            FilteredElementCollector coll = new FilteredElementCollector(Document);
            coll.OfCategory(BuiltInCategory.OST_Views);
            coll.WhereElementIsNotElementType();
            bool nomatch = false;

            while (!nomatch)
            {
                string new_name = template + string.Format("_{0:000}", i);
                nomatch = coll.Where(v => v.GetType().Equals(type) && v.Name.Equals(new_name)).Count() == 0;

                if (nomatch == false)
                    i++;
                else
                    return new_name;
            }
            return null;
        }

        /// <summary>
        /// Creates and initializes default TextNoteTypes for Annotations.
        /// </summary>
        /// <param name="document"></param>
        /// <returns>null or valid ElementId.</returns>
        public ElementId CreateTextTypeNoteIfNotExists(Document document, string name, double textsizemm)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            // OfClass narrows the collector itself; the element list this call returns is not
            // kept.
            collector.OfClass(typeof(TextNoteType)).ToElements();
            TextNoteType result = collector.Cast<TextNoteType>().Where(p => p.Name.Equals(name)).FirstOrDefault() as TextNoteType;
            if (result != null)
            {
                var test = document.GetElement(result.Id);
                var test2 = test as ElementType;
                test2.Name = name + " (andere Farbe)";
                result = null;
            }
            if (result == null)
            {
                result = document.GetElement(new ElementId(-5545500)) as TextNoteType;
                ElementId id = result.Duplicate(name);
                result = document.GetElement(id) as TextNoteType;

                // Textfarbe des neuen Typs auf blau setzen.
                result.get_Parameter(BuiltInParameter.LINE_COLOR).Set(255 << 16);


                // Millimetre inputs go through Utils.Millimeter2Feet before being set, since Revit
                // stores lengths in feet.
                double textsizeft = Utils.Millimeter2Feet(textsizemm);
                double leaderoffsetfeet = Utils.Millimeter2Feet(2);
                result.get_Parameter(BuiltInParameter.TEXT_SIZE).Set(textsizeft);
                result.get_Parameter(BuiltInParameter.TEXT_FONT).Set(Core.TextNotetypeStandardFont);
                result.get_Parameter(BuiltInParameter.LEADER_ARROWHEAD).Set(Core.ArrowheadStandardType.IntegerValue);
                result.get_Parameter(BuiltInParameter.LEADER_OFFSET_SHEET).Set(leaderoffsetfeet);

                if (result != null)
                    return result.Id;
            }
            return null;
        }

        /// <summary>
        /// Step 1 of the legend, in its own transaction. It duplicates the view with id ElementID
        /// without its view-specific elements, gives it the next free name, sets scale 1, and
        /// copies the filter elements and text notes found in SourceView into it through
        /// CopyPasteAssistant. The result lists both the source ids and the ids now in the new
        /// view.
        /// </summary>
        public ViewCreationResult CreateViewLegend(int ElementID)
        {
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Legende Schritt 1 - View anlegen");

                FilteredElementCollector coll = new FilteredElementCollector(Document);
                coll.OfCategory(BuiltInCategory.OST_Views);
                coll.WhereElementIsNotElementType();
                bool nomatch = false;
                int i = 1;
                string new_name = typeCreatingName;
                while (!nomatch)
                {
                    new_name = typeCreatingName + $"_{i:000}";
                   
                    // Only views whose runtime type is exactly View count as clashes. Legend views
                    // are of that class, while sheets, schedules and plan views are subclasses and
                    // are ignored.
                    nomatch = coll.Where(v => v.GetType() == typeof(View) && v.Name.Equals(new_name)).Count() == 0;
                    if (nomatch == false)
                        i++;
                    else
                        break;
                }

                if (new_name != null)
                    typeCreatingName = new_name;

                // Leere Kopie der Quelllegende anlegen.
                View sourceLegend = Document.GetElement(new ElementId(ElementID)) as View;
                View viewLegend = Document.GetElement(sourceLegend.Duplicate(ViewDuplicateOption.Duplicate)) as View;
                viewLegend.get_Parameter(BuiltInParameter.VIEW_NAME).Set(typeCreatingName);
                viewLegend.Scale = 1;

                // Filter- und Textelemente der Quelllegende übernehmen
                var ids = new FilteredElementCollector(Document, SourceView.Id)
                    .Where(el => !(el is View))
                    .Where(el => (el is FilterElement || el is TextNote))
                    ;

                CopyPasteAssistant.CopyPasteAssistentExtension.Handle(Document, ids.Select(el => el.Id).ToList(), 0, viewLegend);

                // Elements of the same kinds that are now in the new view, collected after the
                // copy.
                var newTypes = new FilteredElementCollector(Document, viewLegend.Id)
                    .Where(el => !(el is View))
                    .Where(el => (el is FilterElement || el is TextNote));

                ViewCreationResult result = new ViewCreationResult()
                {
                    ID = viewLegend.Id,
                    Name = typeCreatingName,
                    FilterIDs = ids.Select(el => el.Id).ToList(),
                    NewFilterIDs = newTypes.Select(el => el.Id).ToList(),
                    Element = null,
                    ScopeBox = null
                };

                // The result is built before Commit and is returned from inside the using block,
                // after the commit.
                t.Commit();
                return result;
            }
        }

        /// <summary>
        /// Step 2 of the legend: this finds or creates a schedule for the category, applies the
        /// optional user filter, then sets columns and grouping. For the pseudo-categories -1..-6
        /// and any category a schedule can't list it returns null, so no schedule is placed on the sheet.
        /// </summary>
        public ViewCreationResult CreateViewSchedule(ViewCreationResult legendResult, TypeCategory category, TypeSubCategory subcategory)
        {
            ViewSchedule schedule = null;
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Legende Schritt 2: Filter- und Sortiertabelle anlegen");

                // Refresh instance parameter cause user can add an instance parameter on the fly
                // New param starts unchecked so it will be excluded by default from further checks
                RefreshInstanceParameter(category.CategoryID);

                // Negative ids -1 to -6 mark pseudo categories. For these, and for any category
                // ViewSchedule rejects, the return leaves the using block without Commit, so the
                // transaction rolls back, including the binding changes made by
                // RefreshInstanceParameter above.
                var analyze = new {
                    IsNote = category.CategoryID == -1,
                    IsLine = category.CategoryID == -2,
                    IsRoom = category.CategoryID == -3,
                    IsArea = category.CategoryID == -4,
                    IsSpace = category.CategoryID == -5,
                    IsGroups = category.CategoryID == -6,
                    };
                if (analyze.IsNote || analyze.IsLine || analyze.IsRoom || analyze.IsArea || analyze.IsSpace || analyze.IsGroups || !ViewSchedule.IsValidCategoryForSchedule(new ElementId(category.CategoryID)))
                {
                    return null;
                }
                // Erstelle die gefilterte Liste der Bauteile, die zum Typ passen
                ViewSchedule elementRecord = new FilteredElementCollector(Document)
                .OfCategoryId(new ElementId(category.CategoryID))
                .WhereElementIsNotElementType()
                .WhereElementIsViewIndependent()
                .Where(p =>
                    {
                        bool test = true;
                        Element e = p as Element;
                        Parameter par = null;
                        string typeName = "";
                        if (subcategory == null)
                        {
                            test = true;
                        }
                        else
                        {
                            // The value string of ELEM_TYPE_PARAM is the type name compared with
                            // the subcategory's CategoryName.
                            par = e.get_Parameter(BuiltInParameter.ELEM_TYPE_PARAM);
                            typeName = par.AsValueString();
                            test = subcategory.CategoryName.Equals(typeName);
                        }
                        return test;
                    })
                .ToList()
                .Select(p =>
                {
                    ElementType elementType = p as ElementType;
                    // The collector excludes element types, so each element yields its type id
                    // through GetTypeId.
                    ElementId typeId = elementType == null ? p.GetTypeId() : p.Id;
                    return new
                    {
                        id = typeId != null ? typeId : new ElementId(-1),
                        element = Document.GetElement(typeId)
                    };
                })
                .GroupBy(p => p.element != null ? p.element.Name : "<None>")
                .OrderBy(p => p.Key)
                .Select(p => Document.GetElement((p.First().id)) as ViewSchedule)
                .Where(p => p != null && p.Definition.GetSchedulableFields().Count > 0)
                .FirstOrDefault();

                schedule = elementRecord;
                if (elementRecord == null)
                {
                    schedule = ViewSchedule.CreateSchedule(Document, new ElementId(category.CategoryID)) as ViewSchedule;
                }

                //Hole Filterspalte.
                ScheduleField baseFilterField = schedule.Definition.GetFieldCount() > 0 ? schedule.Definition.GetField(0) : null;

                // Setze Filter
                if (UseFiltering && ValidateFilter(false))
                {
                    SchedulableField filterSchedulable = schedule.Definition.GetSchedulableFields().Where(p => p.ParameterId.Equals(SelectedFilterByParameter.ParameterId)).FirstOrDefault();
                    ScheduleField filterField = schedule.Definition.AddField(filterSchedulable);
                    schedule.Definition.ClearFilters();

                    ScheduleFilter filter = GetScheduleFilter(filterField, SelectedFilterOperator);
                    schedule.Definition.AddFilter(filter);
                    schedule.Definition.IsItemized = true;
                }

                // Get schedulerfields
                var fields = schedule.Definition.GetFieldOrder().Select(id => schedule.Definition.GetField(id)).ToList();

                //Set the order and grouping into the top 
                SetFieldsOrderAndGrouping(fields, schedule, SelectedParameters, baseFilterField);
                t.Commit();
            }

            ViewCreationResult result = new ViewCreationResult { ID = schedule.Id, Name = schedule.Name };
            return result;
        }

        /// <summary>
        /// Shall:
        /// + Create a view sheet
        /// + Assign to sheet the given elements required for view
        /// </summary>
        /// <returns></returns>
        public ViewCreationResult CreateViewSheet(ViewCreationResult legendResult, ViewCreationResult scheduleResult)
        {
            // Erstelle Zeichnung
            ViewSheet newViewSheet = null;
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Legende Schritt 3 - View anlegen");

                // The legend view is the reference when it exists; its bounding-box height sets
                // the vertical spacing between legend and schedule below.
                ElementId viewId = legendResult != null ? legendResult.ID : scheduleResult.ID;
                BoundingBoxXYZ view_Outline = Document.GetElement(viewId).get_BoundingBox(null);
                double view_height = view_Outline.Max.Y - view_Outline.Min.Y;

                // Titelblock suchen.
                ElementId titleBlock_id = new ElementId(SelectedTitleBlock.ID);

                // The sheet uses the selected title-block type; its placed instance is found next
                // among the sheet's own elements.
                newViewSheet = ViewSheet.Create(Document, titleBlock_id);
                newViewSheet.Name = "Type-Legend";

                // The outline of the title block placed on the new sheet: its type has none.
                Element titleblock_element = new FilteredElementCollector(Document, newViewSheet.Id).OfCategory(BuiltInCategory.OST_TitleBlocks).WhereElementIsNotElementType().FirstElement();

                BoundingBoxXYZ titleBlock_outline = titleblock_element.get_BoundingBox(newViewSheet);

                // Create
                if (legendResult != null)
                {
                    Viewport viewEpsilon = Viewport.Create(Document, newViewSheet.Id, legendResult.ID, new XYZ(0, 0, 0));
                    Parameter pae = viewEpsilon.get_Parameter(BuiltInParameter.VIEWPORT_VIEW_NAME);
                    pae.Set(viewEpsilon.Name);

                    // Horizontal centre of the title block plus half the X offset, and vertical
                    // centre plus half the Y offset, lowered by the full view height. With an
                    // outline of X 0 to 3 and Y 0 to 2, no offsets and a view height of 0.5, the
                    // viewport centre goes to (1.5, 0.5).
                    double view_X = 0.5 * (titleBlock_outline.Min.X + titleBlock_outline.Max.X + SheetTableOffsetX);
                    double view_Y = 0.5 * (titleBlock_outline.Min.Y + titleBlock_outline.Max.Y + SheetTableOffsetY) - view_height;

                    XYZ loc = new XYZ(view_X, view_Y, 0.01);

                    viewEpsilon.SetBoxCenter(loc);
                    viewEpsilon.Pinned = true;
                }
                if (scheduleResult != null)
                {
                    // The 50 mm shift sits inside the halving, so the schedule moves 25 mm left of
                    // the centre. y is the centre raised by half the view height, so with Y 0 to 2
                    // and a height of 0.5 it is 1.25.
                    double x = 0.5 * (titleBlock_outline.Min.X + titleBlock_outline.Max.X - 50.0 / 304.8 // 50 mm
                                       + SheetTableOffsetX);
                    double y = 0.5 * (titleBlock_outline.Min.Y + titleBlock_outline.Max.Y + SheetTableOffsetY) + 0.5 * view_height;

                    // When viewExists is set, the schedule is raised by a further 100 units in
                    // sheet coordinates.
                    if (viewExists)
                    {
                        y = y + 100;
                    }

                    XYZ scheduleLocation = new XYZ(x, y, 0);

                    ScheduleSheetInstance.Create(Document, newViewSheet.Id, scheduleResult.ID, scheduleLocation);
                }
                t.Commit();
            }

            ViewCreationResult view = new ViewCreationResult { ID = newViewSheet.Id, Name = newViewSheet.Name };
            return view;
        }


        /// <summary>
        /// Finds the FamilySymbol named Core.TextNotetypeHiddenText, first among all family symbols
        /// and then among detail components. If neither holds it, a family file is copied next to
        /// the assembly and loaded, but the method still returns null, so a caller must search
        /// again after a load.
        /// </summary>
        public Element GetStampSymbol()
        {
            FilteredElementCollector collector = new FilteredElementCollector(Document);
            IEnumerable<Element> types = collector.OfClass(typeof(FamilySymbol)).Where(p => p.Name.Equals(Core.TextNotetypeHiddenText));
            if (types.Count() > 0)
            {
                return types.FirstOrDefault();
            }

            foreach (Element b in new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_DetailComponents))
            {
                FamilySymbol fs = b as FamilySymbol;
                if (fs == null)
                    continue;
                if (fs.Name.Equals(Core.TextNotetypeHiddenText))
                    return fs;
            }

            // Load stamp from family or create new one if not available
            try
            {
                string parentPath = Assembly.GetExecutingAssembly().Location;
                using (FamilyLoadHelper flh = new FamilyLoadHelper(Document))
                {
                    SaveAndSetPath settings = new SaveAndSetPath(Core.AddInName);
                    var subkey = settings.GetSubkey();

                    // The palette suffix is built only from positive colour values, starting from
                    // null, which concatenation treats as empty. StampBccol 3 with StampTextcol 0
                    // gives _3; with both zero it stays null.
                    string palette = null;
                    if (Core.StampBccol > 0)
                        palette += "_" + Core.StampBccol.ToString();
                    if (Core.StampTextcol > 0)
                        palette += "_" + Core.StampTextcol.ToString();
                    var familyName1 = Core.FamilyToLoadFilters + palette;

                    string from = System.IO.Path.Combine(this.OperatingFolder, Core.FamilyToLoadAddInDirectory);
                    from = System.IO.Path.Combine(from, familyName1 + ".rfa");

                    string asmpath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    asmpath = System.IO.Path.GetDirectoryName(asmpath);
                    string to = System.IO.Path.Combine(asmpath, Core.FamilyToLoadFilters + ".rfa");

                    try
                    {
                        // The chosen variant overwrites the base family file name in the assembly
                        // folder. A failed copy only shows a message, and the load below still
                        // runs.
                        System.IO.File.Copy(from, to, true);
                    }
                    catch 
                    {
                        TaskDialog.Show(Core.AddInName, "There was the following issue with the default family being used. Please re-install the add-in.");
                    }

                    flh.FamilyLoader_LoadFromEnvironment(parentPath,
                        asmpath,
                        Core.FamilyToLoadFilters, subkey);
                }

            }
            catch (Exception ex)
            {
                // Any other failure is reported with its type, message and stack trace, and the
                // method returns null.
                TaskDialog.Show(Core.AddInName, $@"Exception of type {ex.GetType()} / '{ex.Message}' occured: {System.Environment.NewLine}{ex.StackTrace}");
            }

            return null;
        }

        /// <summary>
        /// Adds the given category to every per-instance binding whose definition is internal and
        /// that lacks the category, skipping a parameter named version. Each change re-inserts the
        /// binding under PG_DATA and regenerates, which needs an open transaction; both callers
        /// wrap the call in one. It returns at once when the id names no category in the document.
        /// </summary>
        public void RefreshInstanceParameter(int catID)
        {
            Category cat = Category.GetCategory(Document, new ElementId(catID));
            if (cat == null)
                return;

            CategorySet catSet = new CategorySet();
            catSet.Insert(cat);

            DefinitionBindingMapIterator iterator = Document.ParameterBindings.ForwardIterator();

            while (iterator.MoveNext())
            {
                Definition p = iterator.Key;
                Binding binding = Document.ParameterBindings.get_Item(p);
                var defExisting = p as InternalDefinition;
                if (p.Name == "version")
                {
                    continue;
                }

                if (defExisting != null && binding is InstanceBinding)
                {
                    var cats = (binding as InstanceBinding).Categories;

                    bool isAlreadyThere = false;
                    foreach (Category c in cats)
                    {
                        if (c.Id.IntegerValue == catID)
                        {
                            isAlreadyThere = true;
                            break;
                        }
                    }

                    if (!isAlreadyThere)
                    {
                        cats.Insert(cat);

                        (binding as InstanceBinding).Categories = cats;

                        // ReInsert also places the parameter in the Data group, whatever group it
                        // had before.
                        Document.ParameterBindings.ReInsert(defExisting, binding, BuiltInParameterGroup.PG_DATA);
                        Document.Regenerate();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a text instance parameter bound to the given categories. It points the
        /// application at a new, empty shared-parameter file, creates a group named ignore with the
        /// definition in it and binds it, then restores the original file path and deletes the
        /// temporary file. A null category aborts with a message before anything changes.
        /// </summary>
        bool CreateParameter(List<Category> categories, string parameterName)
        {
            CategorySet myCategories = new CategorySet();

            foreach (Category cat in categories)
            {
                if (cat != null)
                {
                    myCategories.Insert(cat);
                }
                else
                {
                    TaskDialog.Show("Error", "Category.Name=" + cat?.Name);
                    return false;
                }
            }

            Autodesk.Revit.ApplicationServices.Application application = Document.Application;
            string originalFile = application.SharedParametersFilename;

            // GetTempFileName reserves a .tmp file; appending .txt gives a separate path, which
            // the next line creates empty because OpenSharedParameterFile needs an existing file.
            string temporaryFile = Path.GetTempFileName() + ".txt";            
            using (File.CreateText(temporaryFile)) { }

            application.SharedParametersFilename = temporaryFile;

            DefinitionFile definitionFile = application.OpenSharedParameterFile();
            if (definitionFile == null)
            {
                TaskDialog.Show("Error", "Open shared parameter file failed.");
                return false;
            }

            DefinitionGroup definitionGroup = definitionFile.Groups.Create("ignore");
            if (definitionGroup == null)
            {
                TaskDialog.Show("Error", "Create definition group failed.");
                return false;
            }

            ExternalDefinitionCreationOptions options = new ExternalDefinitionCreationOptions(parameterName, ParameterType.Text);
            options.Visible = true;
            options.UserModifiable = true;


            Definition definition = definitionGroup.Definitions.Create(options);
            if (definition == null)
            {
                TaskDialog.Show("Error", "Create parameter failed. Please use Manage->Shared Parameters to remove ignore group and ignor temporary file.");
                return false;
            }

            InstanceBinding binding = application.Create.NewInstanceBinding(myCategories);
            BindingMap map = Document.ParameterBindings;
            // Insert adds the binding to the document and so needs an open transaction.
            map.Insert(definition, binding);

            // re-open file to flush changes
            definitionFile = application.OpenSharedParameterFile();
            if (definitionFile == null)
            {
                TaskDialog.Show("Error", "Open changes file failed.");
                return false;
            }

            application.SharedParametersFilename = originalFile;

            File.Delete(temporaryFile);

            return true;
        }

        #endregion

        #region Main Algorithm
        /// <summary>
        /// Runs the three creation steps inside one transaction group, which Assimilate merges into
        /// a single undo step, with the add-in's failure handler attached for the duration. If a
        /// step throws, the group is disposed without Assimilate and rolls back.
        /// </summary>
        public void GenerateTypeLegend()
        {
            Document.Application.FailuresProcessing += Core.Singleton.useraddFailureProcessing;
            using (TransactionGroup transaction = new TransactionGroup(Document))
            {
                transaction.Start(string.Format("Start Legend tool '{0}' :", Core.AddInName));

                // --- Legend ---
                // Base creation 
                ViewCreationResult legendResult = CreateViewLegend(SourceView.Id.IntegerValue);

                // --- Schedule ---
                // Set schedule filters and order
                TypeCategory category = SelectedTypeCategory;
                TypeSubCategory subcategory = SelectedTypeSubCategory;

                // Returns null for pseudo categories and for categories a schedule cannot list;
                // CreateViewSheet then places only the legend.
                ViewCreationResult scheduleResult = CreateViewSchedule(legendResult, category, subcategory);

                // --- Viewsheet ---
                // Layout Schedules and legend
                CreateViewSheet(legendResult, scheduleResult);

                transaction.Assimilate();
            }
            
            // Clears the shared stamp position after each run.
            Core.StampScopeXYZ = null;
            
            Document.Application.FailuresProcessing -= Core.Singleton.useraddFailureProcessing;
        }

        /// <summary>
        /// Updates the schedule's columns from the checked parameters, moves the group-by field to
        /// the front and adjusts sorting and filters. startIndex counts the list entries that match
        /// the group-by parameter, usually 0 or 1, and the column loop skips that many leading
        /// entries of the list.
        /// </summary>
        public void SetFieldsOrderAndGrouping(List<ScheduleField> fields, ViewSchedule schedule, List<TypeParameter> list, ScheduleField baseFilterField)
        {
            int startIndex = 0;

            ElementId matchId = SelectedGroupByParameter != null ? SelectedGroupByParameter.ParameterId : ElementId.InvalidElementId;

            // Add remaining columns           
            foreach (TypeParameter tp in list)
            {
                // With no group-by parameter matchId is -1, so this count stays 0.
                if (matchId.IntegerValue > -1)
                {
                    if (tp.Id == matchId.IntegerValue && tp.ParameterId.IntegerValue == matchId.IntegerValue)
                    {
                        startIndex++;
                    }
                }
            }
            // An existing field gets the display name as its heading and the width converted from
            // millimetres; otherwise a field is added from the parameter's field type and id. A
            // width of 25 gives about 0.082 feet.
            for (int i = startIndex; i < list.Count; i++)
            {
                TypeParameter tp = list[i];
                ScheduleField field = fields.Where(p => p.ParameterId.IntegerValue == tp.ParameterId.IntegerValue).FirstOrDefault();
                if (field != null)
                {
                    field.ColumnHeading = tp.DisplayName;
                    field.SheetColumnWidth = Utils.Millimeter2Feet(tp.Width);
                }
                else
                {
                    ScheduleField new_field = schedule.Definition.AddField(tp.FieldType, tp.ParameterId);
                    new_field.ColumnHeading = tp.DisplayName;
                    new_field.SheetColumnWidth = Utils.Millimeter2Feet(tp.Width);
                }
            }

            // Set grouping fields
            IList<ScheduleFieldId> order = schedule.Definition.GetFieldOrder();
            int count = 0;
            foreach (ScheduleFieldId fid in order.ToArray())
            {
                ScheduleField f = schedule.Definition.GetField(fid);
                if (f.ParameterId.IntegerValue.Equals(matchId.IntegerValue))
                {
                    order.RemoveAt(count);
                    order.Insert(0, fid);
                    schedule.Definition.SetFieldOrder(order);
                }
                count++;
            }

            ScheduleFilter scheduleFilter = null;

            ScheduleFilterType filterforconjuction = ScheduleFilterType.Equal;

            try
            {
                // The first filter's type becomes the conjunction type unless the first field is
                // hidden. Any exception, as when there is no filter, keeps Equal.
                scheduleFilter = schedule.Definition.GetField(0).IsHidden ? null : schedule.Definition.GetFilters().FirstOrDefault();
                filterforconjuction = scheduleFilter.FilterType;
            }
            catch
            {
                // tue nix.
            }

            int sortIndex = 0;
            // Each sort/group field is written into slot sortIndex with its header flag. With
            // grouping active, that slot is then removed and the index stays, so successive fields
            // go through the same slot, and a failed removal stops the loop. Without grouping,
            // every field is kept and the index advances.
            foreach (ScheduleSortGroupField f in schedule.Definition.GetSortGroupFields().ToArray())
            {
                f.ShowHeader = f.FieldId.Equals(startIndex);
                schedule.Definition.SetSortGroupField(sortIndex, f);
                
                if (startIndex > 0)
                {
                    try
                    {
                        schedule.Definition.RemoveSortGroupField(sortIndex);
                    }
                    catch
                    {
                        // tue nix.
                        break;
                    }
                }
                else
                {
                    sortIndex++;
                }
            }

            // With grouping active and no filter on the first field, the filters are scanned for
            // one whose field has the same name as the first field. When one is found,
            // RemoveFilter is attempted for every index from 0 up to that filter's position, and
            // failures are ignored.
            if (startIndex > 0)
            {
                if (schedule.Definition.GetFilters().Where(p => p.FieldId.Equals(schedule.Definition.GetField(0).FieldId)).Count() == 0)
                {
                    int index = 0;
                    foreach (var fds in schedule.Definition.GetFilters())
                    {
                        var display = schedule.Definition.GetField(fds.FieldId).GetName();
                        var doffield = schedule.Definition.GetField(0).GetName();
                        if (display.Equals(doffield))
                        {
                            for (int k = 0; k <= index; k++)
                            {
                                try
                                {
                                    schedule.Definition.RemoveFilter(k);
                                }
                                catch
                                {
                                    // tue nix.
                                }    
                            }
                            break;
                        }
                        index++;
                    }
                }
            }

            // Filter
            if (baseFilterField == null)
                return;

            // Adds a filter on the base field with the conjunction type found above and the
            // selected title block's name as its value.
            ScheduleFilter filter = new ScheduleFilter(baseFilterField.FieldId, filterforconjuction, SelectedTitleBlock.Name);
            schedule.Definition.AddFilter(filter);
        }

      
        #endregion
        #region Interop
        /// <summary>
        /// Verteilt die ToolTips auf die Standard-Controls
        /// </summary>
        public void AssignTooltipEventToAllControls(Control.ControlCollection ctrls = null)
        {
            // Walks the control tree recursively from the form's controls. GetType().IsClass is
            // true for every control, so the children of each control are visited too.
            var controls = (ctrls == null) ? this.Controls : ctrls;
            foreach (Control ctl in controls)
            {
                // Aktion
                SetControlTooltip(ctl);

                // Rekursion
                if (ctl.GetType().IsClass)
                {
                    AssignTooltipEventToAllControls(ctl.Controls);
                }
            }
        }

        public void SetControlTooltip(Control control)
        {
            // The resource id is built from the control name without underscores: btn_Create gives
            // ...ResponseStrings.btnCreateToolTip. When the provider returns the id itself, no
            // text exists and no tooltip is set.
            var name = control.Name.Replace("_", "");
            string resourceId = string.Format("RevitTools.PanelLegends.Typelegend.ResponseStrings.{0}ToolTip", name);
            string res = TextResProvider.InitializeTextResProvider(System.Globalization.CultureInfo.CurrentUICulture.Name).GetResourceValue(resourceId);
            if (res.Equals(resourceId))
                return;
            toolTip1.SetToolTip(control, res);
        }

        /// <summary>
        /// Moves the binding source's position to the parameter's Id, read through reflection on
        /// the type of the list's first item, so Id serves as a list index: Id 3 selects the fourth
        /// item. The list must not be empty, and a rejected position is ignored.
        /// </summary>
        public void SetDatasourcePositionByParameter(BindingSource source, TypeParameter par)
        {
            if (par == null)
                return;

            ICurrencyManagerProvider prv = source as ICurrencyManagerProvider;
            CurrencyManager mgr = prv.CurrencyManager;
            IList lst = mgr.List;
            Type typ = lst[0].GetType();
            int pos = (int)typ.GetProperty("Id").GetValue(par);
            try
            {
                mgr.Position = pos;
            }
            catch
            {
                // tue nix.
            }
        }

        /// <summary>
        /// Finds the listed parameter whose ParameterId matches the UID's id and positions on it
        /// through the other overload, which then uses that parameter's Id, not its ParameterId, as
        /// the index.
        /// </summary>
        public void SetDatasourcePositionByParameter(BindingSource source, string uid)
        {

            ICurrencyManagerProvider prv = source as ICurrencyManagerProvider;
            CurrencyManager mgr = prv.CurrencyManager;
            IList lst = mgr.List;
            foreach (var ent in lst)
            {
                TypeParameter tp = ent as TypeParameter;
                if (tp.ParameterId.IntegerValue == TypeParameter.UidToId(uid))
                {
                    SetDatasourcePositionByParameter(source, tp);
                    break;
                }
            }
        }

        /// <summary>
        /// Binds the operator combo to the single entry of the given type, through its own binding
        /// source.
        /// </summary>
        public void SetSelectedOperator(ScheduleFilterType type)
        {
            if (Operators == null)
                return;

            // When there is no entry for the type, the binding source is given null.
            ScheduleOperatorInfo entity = Operators.Where(p => p.type.Equals(type)).FirstOrDefault();
            OperatorBindingSource.DataSource = entity;
            cb_FilterOperator.DataSource = OperatorBindingSource;
            cb_FilterOperator.DisplayMember = "coname";
        }

        /// <summary>
        /// Builds the operator list from the filter operators of the parameter, matched to
        /// Operators by their filter type. The list is bound through the operators' own binding
        /// source.
        /// </summary>
        public void UpdateOperatorDatasource(TypeParameter param, ScheduleOperatorInfo info  = null)
        {
            if (param == null)
                return;

            List<ScheduleOperatorInfo> list = new List<ScheduleOperatorInfo>();
            foreach (ScheduleFilterType op in param.FilterOperators)
            {
                // A filter type without an entry in Operators, such as HasValue, adds a null item
                // to the list.
                var q = Operators.Where(p => p.type.Equals(op)).FirstOrDefault();
                list.Add(q);
            }
            OperatorBindingSource.DataSource = list;
            cb_FilterOperator.DataSource = OperatorBindingSource;
            cb_FilterOperator.DisplayMember = "coname";
        }

        /// <summary>
        /// Validiert den kompletten Filter.
        /// </summary>
        public bool ValidateFilter(bool showmsg)
        {
            // Returns true only when a filter-by parameter is selected and its value is usable.
            // Numeric types need non-empty text; strings and element ids also pass with empty text
            // if the operator combo offers HasValue or HasNoValue. Other storage types fail, with
            // a message when showmsg is set. Only emptiness is checked, not whether the text
            // parses.
            bool test = false;

            // Liste enthält aktuelle Filteroperatoren.
            List<ScheduleOperatorInfo> operators = cb_FilterOperator.Items.OfType<ScheduleOperatorInfo>().ToList();

            TypeParameter filterby = cb_FilterBy.SelectedItem as TypeParameter;
            if (filterby != null)
            {
                if (filterby.StorageType == StorageType.Integer ||
                    filterby.StorageType == StorageType.Double)
                {
                    if (tb_FilterValue.Text.Length == 0)
                        test = false;
                    else
                        test = true;
                }
                else if (filterby.StorageType == StorageType.String)
                {
                    if (tb_FilterValue.Text.Length == 0)
                        test = operators.Where(p => p.type.Equals(ScheduleFilterType.HasNoValue) || p.type.Equals(ScheduleFilterType.HasValue)).FirstOrDefault() != null;
                    else
                        test = true;
                }
                else if (filterby.StorageType == StorageType.ElementId)
                {
                    if (tb_FilterValue.Text.Length == 0)
                        test = operators.Where(p => p.type.Equals(ScheduleFilterType.HasNoValue) || p.type.Equals(ScheduleFilterType.HasValue)).FirstOrDefault() != null;
                    else
                        test = true;
                }
                else
                {
                    if (showmsg)
                    {
                        TaskDialog.Show(Core.AddInName, string.Format(@"Parameter type {0} not supported", filterby.StorageType));
                    }
                }
            }
            
            return test;
        }

        /// <summary>
        /// Erstellt aus den Oberflächendaten den Revit ScheduleFilter
        /// </summary>
        /// <returns></returns>
        public ScheduleFilter GetScheduleFilter(ScheduleField filterfield, ScheduleOperatorInfo scheduleoperator)
        {
            // Builds the ScheduleFilter on the given field from the selected operator and the
            // value box. Doubles and integers are parsed with Convert under the current culture,
            // which throws on non-numeric text. Strings and element ids pass the text as it is, or
            // no value when the box is empty. An unsupported storage type shows a message and
            // returns null, as does the absence of a filter-by parameter.
            ScheduleFilter filter = null;

            TypeParameter typeparam = SelectedFilterByParameter;
            if (typeparam != null)
            {
                if (typeparam.StorageType == StorageType.Integer ||
                    typeparam.StorageType == StorageType.Double)
                {
                    if (typeparam.StorageType == StorageType.Double)
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type, Convert.ToDouble(tb_FilterValue.Text));
                    else
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type, Convert.ToInt32(tb_FilterValue.Text));
                }
                else if (typeparam.StorageType == StorageType.String)
                {
                    bool test = tb_FilterValue.Text.Length == 0;
                    if (test)
                    {
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type);
                    }
                    else
                    {
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type, tb_FilterValue.Text);
                    }
                }
                else if (typeparam.StorageType == StorageType.ElementId)
                {
                    bool test = tb_FilterValue.Text.Length == 0;
                    if (test)
                    {
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type);
                    }
                    else
                    {
                        filter = new ScheduleFilter(filterfield.FieldId, scheduleoperator.type, tb_FilterValue.Text);
                    }
                }
                else
                {
                    TaskDialog.Show(Core.AddInName, string.Format(@"Parameter type {0} not supported", typeparam.StorageType));
                }
            }

            return filter;
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container, which holds the binding sources, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: creates the controls, binds the grids to their binding sources with
        /// fixed columns, and wires the event handlers. The parameter grid's columns after the
        /// check box read RowNumber, DisplayName, Value, Width, Grouping and UID from each bound
        /// item, and the ID column is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendCommandForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_Create = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dg_Parameters = new System.Windows.Forms.DataGridView();
            this.ParameterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dg_Parameters_CheckedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Parameters_NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Parameters_TextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Parameters_WidthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Parameters_GroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Parameters_IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listbox_SubCategory = new System.Windows.Forms.ListBox();
            this.cb_TypeCategory = new System.Windows.Forms.ComboBox();
            this.cb_GroupBy = new System.Windows.Forms.ComboBox();
            this.GroupByBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cb_FilterBy = new System.Windows.Forms.ComboBox();
            this.FilterByBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gb_Parameters = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_Up = new System.Windows.Forms.Button();
            this.btn_Down = new System.Windows.Forms.Button();
            this.dg_SchedulableFields = new System.Windows.Forms.DataGridView();
            this.dg_Schedulables_NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dg_Schedulable_IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SchedulableParameterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btn_AddColumn = new System.Windows.Forms.Button();
            this.btn_RemoveColumn = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_Category = new System.Windows.Forms.GroupBox();
            this.gb_Subcategory = new System.Windows.Forms.GroupBox();
            this.cbx_UseFiltering = new System.Windows.Forms.CheckBox();
            this.cb_FilterOperator = new System.Windows.Forms.ComboBox();
            this.cbx_GroupBy = new System.Windows.Forms.CheckBox();
            this.tb_FilterValue = new System.Windows.Forms.TextBox();
            this.gb_TitleBlocks = new System.Windows.Forms.GroupBox();
            this.cb_TitleBlocks = new System.Windows.Forms.ComboBox();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mi_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_SaveProfil = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_LoadProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_ClearProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tb_Search = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupByBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterByBindingSource)).BeginInit();
            this.gb_Parameters.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_SchedulableFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchedulableParameterBindingSource)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.gb_Category.SuspendLayout();
            this.gb_Subcategory.SuspendLayout();
            this.gb_TitleBlocks.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btn_Create, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_Close, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btn_Create
            // 
            resources.ApplyResources(this.btn_Create, "btn_Create");
            this.btn_Create.Name = "btn_Create";
            this.btn_Create.UseVisualStyleBackColor = true;
            this.btn_Create.Click += new System.EventHandler(this.btn_Create_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gb_Category, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_Subcategory, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gb_TitleBlocks, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dg_Parameters
            // 
            this.dg_Parameters.AutoGenerateColumns = false;
            this.dg_Parameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_Parameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Parameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dg_Parameters_CheckedColumn,
            this.dgColumnOrder,
            this.dg_Parameters_NameColumn,
            this.dg_Parameters_TextColumn,
            this.dg_Parameters_WidthColumn,
            this.dg_Parameters_GroupColumn,
            this.dg_Parameters_IDColumn});
            this.dg_Parameters.DataSource = this.ParameterBindingSource;
            this.dg_Parameters.MultiSelect = false;
            this.dg_Parameters.Name = "dg_Parameters";
            this.dg_Parameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_Parameters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Parameters_CellDoubleClick);
            this.dg_Parameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Parameters_CellEndEdit);
            this.dg_Parameters.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dg_Parameters_CellValidating);
            // 
            // dg_Parameters_CheckedColumn
            // 
            resources.ApplyResources(this.dg_Parameters_CheckedColumn, "dg_Parameters_CheckedColumn");
            this.dg_Parameters_CheckedColumn.Name = "dg_Parameters_CheckedColumn";
            this.dg_Parameters_CheckedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dg_Parameters_CheckedColumn.Width = 30;
            // 
            // dgColumnOrder
            // 
            this.dgColumnOrder.DataPropertyName = "RowNumber";
            resources.ApplyResources(this.dgColumnOrder, "dgColumnOrder");
            this.dgColumnOrder.Name = "dgColumnOrder";
            this.dgColumnOrder.ReadOnly = true;
            this.dgColumnOrder.Width = 25;
            // 
            // dg_Parameters_NameColumn
            // 
            this.dg_Parameters_NameColumn.DataPropertyName = "DisplayName";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Parameters_NameColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Parameters_NameColumn.FillWeight = 50F;
            resources.ApplyResources(this.dg_Parameters_NameColumn, "dg_Parameters_NameColumn");
            this.dg_Parameters_NameColumn.Name = "dg_Parameters_NameColumn";
            this.dg_Parameters_NameColumn.ReadOnly = true;
            // 
            // dg_Parameters_TextColumn
            // 
            this.dg_Parameters_TextColumn.DataPropertyName = "Value";
            this.dg_Parameters_TextColumn.FillWeight = 30F;
            resources.ApplyResources(this.dg_Parameters_TextColumn, "dg_Parameters_TextColumn");
            this.dg_Parameters_TextColumn.Name = "dg_Parameters_TextColumn";
            this.dg_Parameters_TextColumn.ReadOnly = true;
            this.dg_Parameters_TextColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dg_Parameters_WidthColumn
            // 
            this.dg_Parameters_WidthColumn.DataPropertyName = "Width";
            this.dg_Parameters_WidthColumn.FillWeight = 26F;
            resources.ApplyResources(this.dg_Parameters_WidthColumn, "dg_Parameters_WidthColumn");
            this.dg_Parameters_WidthColumn.Name = "dg_Parameters_WidthColumn";
            // 
            // dg_Parameters_GroupColumn
            // 
            this.dg_Parameters_GroupColumn.DataPropertyName = "Grouping";
            this.dg_Parameters_GroupColumn.FillWeight = 45F;
            resources.ApplyResources(this.dg_Parameters_GroupColumn, "dg_Parameters_GroupColumn");
            this.dg_Parameters_GroupColumn.Name = "dg_Parameters_GroupColumn";
            // 
            // dg_Parameters_IDColumn
            // 
            this.dg_Parameters_IDColumn.DataPropertyName = "UID";
            resources.ApplyResources(this.dg_Parameters_IDColumn, "dg_Parameters_IDColumn");
            this.dg_Parameters_IDColumn.Name = "dg_Parameters_IDColumn";
            this.dg_Parameters_IDColumn.ReadOnly = true;
            this.dg_Parameters_IDColumn.Visible = false;
            // 
            // listbox_SubCategory
            // 
            resources.ApplyResources(this.listbox_SubCategory, "listbox_SubCategory");
            this.listbox_SubCategory.Name = "listbox_SubCategory";
            this.listbox_SubCategory.SelectedValueChanged += new System.EventHandler(this.lb_SubCategory_SelectedValueChanged);
            // 
            // cb_TypeCategory
            // 
            resources.ApplyResources(this.cb_TypeCategory, "cb_TypeCategory");
            this.cb_TypeCategory.Name = "cb_TypeCategory";
            this.cb_TypeCategory.SelectedIndexChanged += new System.EventHandler(this.cb_TypeCategory_SelectedIndexChanged);
            // 
            // cb_GroupBy
            // 
            this.cb_GroupBy.DataSource = this.GroupByBindingSource;
            resources.ApplyResources(this.cb_GroupBy, "cb_GroupBy");
            this.cb_GroupBy.Name = "cb_GroupBy";
            this.cb_GroupBy.SelectedValueChanged += new System.EventHandler(this.cb_GroupBy_SelectedValueChanged);
            // 
            // cb_FilterBy
            // 
            this.cb_FilterBy.DataSource = this.FilterByBindingSource;
            resources.ApplyResources(this.cb_FilterBy, "cb_FilterBy");
            this.cb_FilterBy.Name = "cb_FilterBy";
            this.cb_FilterBy.SelectedValueChanged += new System.EventHandler(this.cb_FilterBy_SelectedValueChanged);
            // 
            // gb_Parameters
            // 
            this.gb_Parameters.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.gb_Parameters, "gb_Parameters");
            this.gb_Parameters.Name = "gb_Parameters";
            this.gb_Parameters.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btn_Up, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btn_Down, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.dg_SchedulableFields, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btn_AddColumn, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.dg_Parameters, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btn_RemoveColumn, 1, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btn_Up
            // 
            resources.ApplyResources(this.btn_Up, "btn_Up");
            this.btn_Up.FlatAppearance.BorderSize = 0;
            this.btn_Up.Image = global::RevitTools.Properties.Resources.ButtonUpV2;
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            // 
            // btn_Down
            // 
            resources.ApplyResources(this.btn_Down, "btn_Down");
            this.btn_Down.FlatAppearance.BorderSize = 0;
            this.btn_Down.Image = global::RevitTools.Properties.Resources.ButtonDownV2;
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // dg_SchedulableFields
            // 
            this.dg_SchedulableFields.AllowDrop = true;
            this.dg_SchedulableFields.AutoGenerateColumns = false;
            this.dg_SchedulableFields.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_SchedulableFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_SchedulableFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dg_Schedulables_NameColumn,
            this.dg_Schedulable_IDColumn});
            this.tableLayoutPanel4.SetColumnSpan(this.dg_SchedulableFields, 2);
            this.dg_SchedulableFields.DataSource = this.SchedulableParameterBindingSource;
            resources.ApplyResources(this.dg_SchedulableFields, "dg_SchedulableFields");
            this.dg_SchedulableFields.MultiSelect = false;
            this.dg_SchedulableFields.Name = "dg_SchedulableFields";
            this.dg_SchedulableFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_SchedulableFields.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_SchedulableFields_CellDoubleClick);
            this.dg_SchedulableFields.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_SchedulableFields_CellFormatting);
            // 
            // dg_Schedulables_NameColumn
            // 
            resources.ApplyResources(this.dg_Schedulables_NameColumn, "dg_Schedulables_NameColumn");
            this.dg_Schedulables_NameColumn.Name = "dg_Schedulables_NameColumn";
            this.dg_Schedulables_NameColumn.ReadOnly = true;
            // 
            // dg_Schedulable_IDColumn
            // 
            this.dg_Schedulable_IDColumn.DataPropertyName = "ParameterId";
            resources.ApplyResources(this.dg_Schedulable_IDColumn, "dg_Schedulable_IDColumn");
            this.dg_Schedulable_IDColumn.Name = "dg_Schedulable_IDColumn";
            this.dg_Schedulable_IDColumn.ReadOnly = true;
            // 
            // btn_AddColumn
            // 
            resources.ApplyResources(this.btn_AddColumn, "btn_AddColumn");
            this.btn_AddColumn.FlatAppearance.BorderSize = 0;
            this.btn_AddColumn.Image = global::RevitTools.Properties.Resources.ButtonRightV2;
            this.btn_AddColumn.Name = "btn_AddColumn";
            this.btn_AddColumn.UseVisualStyleBackColor = true;
            this.btn_AddColumn.Click += new System.EventHandler(this.btn_AddColumn_Click);
            // 
            // btn_RemoveColumn
            // 
            resources.ApplyResources(this.btn_RemoveColumn, "btn_RemoveColumn");
            this.btn_RemoveColumn.FlatAppearance.BorderSize = 0;
            this.btn_RemoveColumn.Image = global::RevitTools.Properties.Resources.ButtonLeftV2;
            this.btn_RemoveColumn.Name = "btn_RemoveColumn";
            this.btn_RemoveColumn.UseVisualStyleBackColor = true;
            this.btn_RemoveColumn.Click += new System.EventHandler(this.btn_RemoveColumn_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.gb_Parameters, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // gb_Category
            // 
            this.gb_Category.Controls.Add(this.cb_TypeCategory);
            resources.ApplyResources(this.gb_Category, "gb_Category");
            this.gb_Category.Name = "gb_Category";
            this.gb_Category.TabStop = false;
            // 
            // gb_Subcategory
            // 
            this.gb_Subcategory.Controls.Add(this.listbox_SubCategory);
            resources.ApplyResources(this.gb_Subcategory, "gb_Subcategory");
            this.gb_Subcategory.Name = "gb_Subcategory";
            this.gb_Subcategory.TabStop = false;
            // 
            // cbx_UseFiltering
            // 
            resources.ApplyResources(this.cbx_UseFiltering, "cbx_UseFiltering");
            this.cbx_UseFiltering.Name = "cbx_UseFiltering";
            this.cbx_UseFiltering.UseVisualStyleBackColor = true;
            this.cbx_UseFiltering.CheckedChanged += new System.EventHandler(this.cbx_UseFiltering_CheckedChanged);
            // 
            // cb_FilterOperator
            // 
            resources.ApplyResources(this.cb_FilterOperator, "cb_FilterOperator");
            this.cb_FilterOperator.Name = "cb_FilterOperator";
            this.cb_FilterOperator.SelectionChangeCommitted += new System.EventHandler(this.cb_FilterOperator_SelectionChangeCommitted);
            // 
            // cbx_GroupBy
            // 
            resources.ApplyResources(this.cbx_GroupBy, "cbx_GroupBy");
            this.cbx_GroupBy.Name = "cbx_GroupBy";
            this.cbx_GroupBy.UseVisualStyleBackColor = true;
            this.cbx_GroupBy.CheckedChanged += new System.EventHandler(this.cbx_GroupBy_CheckedChanged);
            // 
            // tb_FilterValue
            // 
            resources.ApplyResources(this.tb_FilterValue, "tb_FilterValue");
            this.tb_FilterValue.Name = "tb_FilterValue";
            // 
            // gb_TitleBlocks
            // 
            this.gb_TitleBlocks.Controls.Add(this.cb_TitleBlocks);
            resources.ApplyResources(this.gb_TitleBlocks, "gb_TitleBlocks");
            this.gb_TitleBlocks.Name = "gb_TitleBlocks";
            this.gb_TitleBlocks.TabStop = false;
            // 
            // cb_TitleBlocks
            // 
            resources.ApplyResources(this.cb_TitleBlocks, "cb_TitleBlocks");
            this.cb_TitleBlocks.FormattingEnabled = true;
            this.cb_TitleBlocks.Name = "cb_TitleBlocks";
            this.cb_TitleBlocks.SelectedIndexChanged += new System.EventHandler(this.cb_TitleBlocks_SelectedIndexChanged);
            // 
            // MainMenu
            // 
            this.MainMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_Settings});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // mi_Settings
            // 
            this.mi_Settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_SaveProfil,
            this.mi_LoadProfile,
            this.mi_ClearProfile,
            this.mi_Options});
            this.mi_Settings.Name = "mi_Settings";
            resources.ApplyResources(this.mi_Settings, "mi_Settings");
            // 
            // mi_SaveProfil
            // 
            this.mi_SaveProfil.Name = "mi_SaveProfil";
            resources.ApplyResources(this.mi_SaveProfil, "mi_SaveProfil");
            this.mi_SaveProfil.Click += new System.EventHandler(this.mi_SaveProfil_Click);
            // 
            // mi_LoadProfile
            // 
            this.mi_LoadProfile.Name = "mi_LoadProfile";
            resources.ApplyResources(this.mi_LoadProfile, "mi_LoadProfile");
            this.mi_LoadProfile.Click += new System.EventHandler(this.mi_LoadProfile_Click);
            // 
            // mi_ClearProfile
            // 
            this.mi_ClearProfile.Name = "mi_ClearProfile";
            resources.ApplyResources(this.mi_ClearProfile, "mi_ClearProfile");
            this.mi_ClearProfile.Click += new System.EventHandler(this.mi_ClearProfile_Click);
            // 
            // mi_Options
            // 
            this.mi_Options.CheckOnClick = true;
            this.mi_Options.Name = "mi_Options";
            resources.ApplyResources(this.mi_Options, "mi_Options");
            this.mi_Options.Click += new System.EventHandler(this.mi_Options_Click);
            // 
            // OFD
            // 
            this.OFD.Filter = "Alle Persistierungsdateien (*.xml)|*.xml|Standard-Persistierungsdateien (CLegendPr" +
    "eferences.xml)|CLegendPreferences.xml|Andere Peristierungsdateien(*_preferences" +
    ".xml)|*_preferences.xml";
            resources.ApplyResources(this.OFD, "OFD");
            // 
            // SFD
            // 
            this.SFD.DefaultExt = "xml";
            this.SFD.Filter = "Alle Persistierungsdateien (*.xml)|*.xml|Standard-Persistierungsdateien (CLegendPr" +
    "eferences.xml)|CLegendPreferences.xml|Andere Peristierungsdateien(*_preferences" +
    ".xml)|*_preferences.xml";
            resources.ApplyResources(this.SFD, "SFD");
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.cbx_UseFiltering, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tb_FilterValue, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.cb_FilterOperator, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.cbx_GroupBy, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.cb_GroupBy, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.cb_FilterBy, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.tb_Search, 1, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tb_Search
            // 
            resources.ApplyResources(this.tb_Search, "tb_Search");
            this.tb_Search.Name = "tb_Search";
            this.tb_Search.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_Search_KeyUp);
            // 
            // LegendCommandForm
            // 
            this.AcceptButton = this.btn_Create;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.MainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LegendCommandForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LegendCommandForm_FormClosed);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnLegendCommandFormHelpButtonClicked);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupByBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterByBindingSource)).EndInit();
            this.gb_Parameters.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_SchedulableFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchedulableParameterBindingSource)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.gb_Category.ResumeLayout(false);
            this.gb_Subcategory.ResumeLayout(false);
            this.gb_TitleBlocks.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dg_Parameters;
        private System.Windows.Forms.ListBox listbox_SubCategory;
        private System.Windows.Forms.Button btn_Create;
        private System.Windows.Forms.ComboBox cb_TypeCategory;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gb_Parameters;
        private System.Windows.Forms.GroupBox gb_Subcategory;
        private System.Windows.Forms.GroupBox gb_Category;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Bound to TypeParameters by LoadCategories; its Current item is what the remove, edit and
        /// validation handlers treat as the selected parameter.
        /// </summary>
        private System.Windows.Forms.BindingSource ParameterBindingSource;
        private System.Windows.Forms.ComboBox cb_GroupBy;
        private System.Windows.Forms.ComboBox cb_FilterBy;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.BindingSource GroupByBindingSource;
        private System.Windows.Forms.BindingSource FilterByBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btn_Up;
        private System.Windows.Forms.Button btn_Down;
        private System.Windows.Forms.DataGridView dg_SchedulableFields;
        private System.Windows.Forms.Button btn_AddColumn;
        private System.Windows.Forms.Button btn_RemoveColumn;
        /// <summary>
        /// Rebound to the category's schedulable fields by LoadTitleBlocks; its Current item is the
        /// field that the add button inserts.
        /// </summary>
        private System.Windows.Forms.BindingSource SchedulableParameterBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dg_Parameters_CheckedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgColumnOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Parameters_NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Parameters_TextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Parameters_WidthColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Parameters_GroupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Parameters_IDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Schedulable_IDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dg_Schedulables_NameColumn;
        private System.Windows.Forms.CheckBox cbx_GroupBy;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem mi_Settings;
        private System.Windows.Forms.ToolStripMenuItem mi_LoadProfile;
        private System.Windows.Forms.ToolStripMenuItem mi_SaveProfil;
        /// <summary>
        /// Both dialogs share the XML file filter and start in OperatingFolder.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.SaveFileDialog SFD;
        private System.Windows.Forms.ToolStripMenuItem mi_Options;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.GroupBox gb_TitleBlocks;
        private System.Windows.Forms.ComboBox cb_TitleBlocks;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.CheckBox cbx_UseFiltering;
        private System.Windows.Forms.ComboBox cb_FilterOperator;
        private System.Windows.Forms.TextBox tb_FilterValue;
        private System.Windows.Forms.ToolStripMenuItem mi_ClearProfile;
        private System.Windows.Forms.TextBox tb_Search;
    }
}
