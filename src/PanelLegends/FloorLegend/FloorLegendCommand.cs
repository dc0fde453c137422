using RevitTools.Common;
using RevitTools.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// With manual mode, every model change made by this command or its form has to run inside an
    /// explicitly started Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class FloorLegendCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// These are static so the form and FloorUpdater can reach them. Every Execute overwrites
        /// them, so they always describe the most recent run.
        /// </summary>
        public static UIApplication UIApplication;

        public static UIDocument UIDocument;

        public static Document Document;

        public static View ActiveView;

        private int selectedfloorIndex;

        /// <summary>
        /// Text height of the legend's note type in millimetres; the column width and row height
        /// of the legend in feet.
        /// </summary>
        private double TextSize;

        private double maxWidth;

        private double rowHeight;

        /// <summary>
        /// The text note type of the legend's notes.
        /// </summary>
        private ElementId Type;

        /// <summary>
        /// What the legend describes: read from the document before a legend is drawn, and the
        /// notes drawn added to it.
        /// </summary>
        private FloorCollection floorData;

        /// <summary>
        /// Shows the dialog modally. Legends are created in the LegendCreate callback while the
        /// dialog is still open. If setup throws, this returns Failed with the exception text in
        /// message.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            InitializeProperties(commandData.Application);
            this.Initialize();

            int safetyCoef = 2;

            // The sizes are millimetres on paper; the legend view is drawn at scale 1, so they are
            // turned into feet, the model's unit.
            this.maxWidth = (int)(this.TextSize * safetyCoef * 10) / 304.8;//mm
            this.rowHeight = (int)(1.5 * this.TextSize * safetyCoef) / 304.8;


            try
            {
                View view = FloorLegendCommand.Document.ActiveView;
                
                FilteredElementCollector viewsCollection = new FilteredElementCollector(FloorLegendCommand.Document);
                viewsCollection = viewsCollection.OfClass(typeof(View));
                IEnumerable<View> distinctViews = from v in viewsCollection.ToElements().OfType<View>()
                    where v.ViewType == ViewType.DraftingView && v.Name.ToUpper().StartsWith(Localization.FloorLegend.ToUpper())
                    select v;
                FloorListForm form = new FloorListForm(FloorLegendCommand.Document);
                System.Windows.Forms.IWin32Window owner = UIApplication.MainWindowHandle.GetIWin32Window(UIApplicationHelpers.RevitVersion);
                form.LegendCreate += new EventHandler(this.OnFloorListFormLegendCreate);
                // The event handler reads these selections without checking for -1, so each combo
                // needs a valid index before the dialog opens.
                form.ComboBoxColumns.SelectedIndex = 0;
                form.ComboBoxRows.SelectedIndex = 0;
                form.ComboBoxMaterials.SelectedIndex = 0;
                Autodesk.Windows.ComponentManager.Ribbon.Focus();
                UIApplication.MainWindowHandle.BringToFront();
                form.ShowDialog(owner);

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }

        /// <summary>
        /// Must run before anything reads the static fields. ActiveView is captured only here and
        /// is not refreshed when the form switches the active view.
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIDocument = uiApplication.ActiveUIDocument;
            UIApplication = uiApplication;
            Document = UIDocument.Document;
            ActiveView = Document.ActiveView;
        }

        /// <summary>
        /// The form raises this after filling selectedFloors and creating and activating a new
        /// drafting view. When the check box is ticked, one new drafting view is made per selected
        /// id. Otherwise notes go into the new view the form made active.
        /// </summary>
        private void OnFloorListFormLegendCreate(object sender, EventArgs e)
        {
            FloorListForm form = sender as FloorListForm;
            if (form.CheckBoxMoreViews.Checked)
            {
                this.selectedfloorIndex = 0;
                while (this.selectedfloorIndex != form.selectedFloors.Count)
                {
                    View legendView = null;
                    this.initForm(form);
                    using (Transaction transaction = new Transaction(FloorLegendCommand.Document))
                    {
                        transaction.Start("Create floor legend");
                        FilteredElementCollector viewsCollection = new FilteredElementCollector(FloorLegendCommand.Document);
                        IEnumerable<View> filteredViews = from v in viewsCollection.OfClass(typeof(View)).ToElements().OfType<View>()
                            where v.ViewType == ViewType.DraftingView && v.Name.ToUpper().StartsWith(Localization.FloorLegend.ToUpper())
                            select v;
                        // number is incremented before the first test, so the first name tried is
                        // "Floor Legend 2" (in the texts' language). It keeps rising until no view in filteredViews has
                        // that exact name.
                        int number = 1;
                        do
                        {
                            number++;
                        }
                        while (filteredViews.Where((View v) => v.Name == Localization.FloorLegend + " " + number).FirstOrDefault() != null);
                        // Revit rejects a duplicate view name, which is why the free number is
                        // searched for first.
                        legendView = ViewDrafting.Create(FloorLegendCommand.Document, FloorLegendCommand.Document.GetDefaultElementTypeId(ElementTypeGroup.ViewTypeDrafting));
                        legendView.Name = Localization.FloorLegend + " " + number;
                        this.GenerateLegend(legendView, form, "");
                        transaction.Commit();
                    }
                    this.SaveLegend();
                    this.selectedfloorIndex++;
                }
            }
            else
            {
                // The chosen item gives the mode GenerateLegend matches: the description, "Code"
                // (the item "Kód"), "Mark", "Name" or "Note" (the comment).
                string text = new[] { "", "Code", "Mark", "Name", "Note" }[form.ComboBoxMaterials.SelectedIndex];
                this.initForm(form);
                using (Transaction transaction = new Transaction(FloorLegendCommand.Document))
                {
                    transaction.Start("Create floor legend");
                    // The form has made the new drafting view the active one: the notes go there.
                    FloorLegendCommand.Document.ActiveView.Scale = 1;
                    this.GenerateLegend(FloorLegendCommand.Document.ActiveView, form, text);
                    transaction.Commit();
                }
                this.SaveLegend();
            }
        }

        /// <summary>
        /// First builds one label per selected id and places one note per label, stepping downward.
        /// Then it places notes for the material categories found. Only index 0 of each outer list
        /// is used.
        /// </summary>
        private void GenerateLegend(View view, FloorListForm form, string material)
        {
            List<List<string>> legenda = new List<List<string>>
            {
                new List<string>()
            };
            List<List<string>> materialy = new List<List<string>>
            {
                new List<string>()
            };
            foreach (int id in form.selectedFloors)
            {
                FilteredElementCollector filteredElements = new FilteredElementCollector(FloorLegendCommand.Document);
                FilteredElementCollector collection = filteredElements.OfCategory(BuiltInCategory.OST_Floors);
                // The collector has no type filter, so it yields both floor types and placed
                // floors. floor is null when no floor-category element has this id.
                Element floor = (from p in collection.ToElements()
                    where p.Id == new ElementId(id)
                    select p).FirstOrDefault();
                legenda[0].Add(this.GetFloorText(floor, material));
            }
            FloorLegendCommand.Document.Regenerate();
            int row = 0;
            foreach (string legendText in legenda[0])
            {
                string text = legendText;
                FilteredElementCollector allElements = new FilteredElementCollector(FloorLegendCommand.Document);
                FilteredElementCollector filteredElements = allElements.OfClass(typeof(Material));
                // mat is null unless some material's name equals the whole label exactly. In that
                // case GetLayerText leaves the text unchanged.
                Material mat = filteredElements.FirstOrDefault(p => p.Name == text) as Material;
                if (mat != null)
                {
                    materialy[0].Add(mat.MaterialCategory);
                }
                this.GetLayerText(mat, ref text, "");
                // row goes 0, -1, -2 …, and each note is placed at the row after decrementing.
                // With column index 0 the notes sit one row height apart. In the other layout
                // the rows combo's index + 1 is the number of rows of a column, and C# integer
                // division truncates toward zero.
                int index = row;
                row = index - 1;
                TextNote note = this.CreateText(FloorLegendCommand.Document, text, new XYZ((form.ComboBoxColumns.SelectedIndex == 0) ? 0.0 : (this.maxWidth * (double)(index / (form.ComboBoxRows.SelectedIndex + 1))), (form.ComboBoxColumns.SelectedIndex == 0) ? ((double)row * this.rowHeight) : ((double)row * this.rowHeight + this.maxWidth * (double)(index % (form.ComboBoxRows.SelectedIndex + 1))), 0.0), view, this.Type);
                this.floorData.describedFloors.Add(new FloorInfo
                {
                    floorTypeID = form.selectedFloors[-index],
                    isGenerated = true,
                    generatedElement = note.Id.IntegerValue,
                    material = material
                });
            }
            // Distinct keeps the first occurrence of each category and its order.
            materialy[0] = Enumerable.ToList(Enumerable.Distinct(materialy[0]));
            // For each category, every other category is written. So n distinct categories give
            // n*(n-1) notes, for example 3 categories give 6. These notes continue downward from
            // the last floor row.
            foreach(string materialx in materialy[0])
            {
                for (int i =0; i <materialy[0].Count;i++)
                {
                    if (materialx != materialy[0][i])
                    {
                        this.CreateText(FloorLegendCommand.Document, materialy[0][i], new XYZ((form.ComboBoxColumns.SelectedIndex == 0) ? 0.0 : (this.maxWidth * (double)(row / (form.ComboBoxRows.SelectedIndex + 1))), (form.ComboBoxColumns.SelectedIndex == 0) ? ((double)row * this.rowHeight) : ((double)row * this.rowHeight + this.maxWidth * (double)(row % (form.ComboBoxRows.SelectedIndex + 1))), 0.0), view, this.Type);
                        row--;
                    }
                }
            }
        }

        /// <summary>
        /// The label of one floor type in the chosen mode: "" the description, "Code", "Mark",
        /// "Name" or "Note"; any other mode gives "".
        /// </summary>
        internal string GetFloorText(Element floor, string material)
        {
            string text = "";
            if (material == "")
            {
                this.GetLegendText(floor as HostObjAttributes, ref text, "");
            }
            else if (material == "Code")
            {
                this.GetLegendText(floor as HostObjAttributes, ref text, "C");
            }
            else if (material == "Mark")
            {
                this.GetLegendText(floor as HostObjAttributes, ref text, "M");
            }
            else if (material == "Name")
            {
                this.GetLegendText(floor as HostObjAttributes, ref text, "N");
            }
            else if (material == "Note")
            {
                this.GetLegendText(floor as HostObjAttributes, ref text, "O");
            }
            return text;
        }

        /// <summary>
        /// The mark comes from the element's "Mark", then from its type's "Mark", then falls back
        /// to "". The default mode ("") writes the mark, two spaces and Comments. It cuts that text
        /// to 25 characters plus "..." when longer, then adds the element id on a new line. A
        /// 30-character description keeps its first 25. The other modes ignore the length, and both
        /// branches treat them the same way.
        /// </summary>
        internal void GetLegendText(HostObjAttributes el, ref string text, string material)
        {
            string mark = (el.LookupParameter("Mark") != null && !string.IsNullOrEmpty(el.LookupParameter("Mark").AsString())) ? el.LookupParameter("Mark").AsString() : ((!string.IsNullOrEmpty(el.Document.GetElement(el.GetTypeId())?.LookupParameter("Mark")?.AsString())) ? el.Document.GetElement(el.GetTypeId()).LookupParameter("Mark").AsString() : "");
            string description = mark + "  " + el.LookupParameter("Comments")?.AsString();
            if (description.Length > 25)
            {
                switch (material)
                {
                    case "":
                        text = description.Substring(0, 25) + "..." + "\n" + el.Id;
                        break;
                    case "C":
                        text = el.LookupParameter("Kód")?.AsString() + " " + mark;
                        break;
                    case "M":
                        text = el.LookupParameter("Mark")?.AsString();
                        break;
                    case "N":
                        text = el.LookupParameter("Name")?.AsString();
                        break;
                    case "O":
                        text = el.LookupParameter("Comments")?.AsString();
                        break;
                }
            }
            else if (description.Length <= 25)
            {
                switch (material)
                {
                    case "":
                        text = description + "\n" + el.Id;
                        break;
                    case "C":
                        text = el.LookupParameter("Kód")?.AsString() + " " + mark;
                        break;
                    case "M":
                        text = el.LookupParameter("Mark")?.AsString();
                        break;
                    case "N":
                        text = el.LookupParameter("Name")?.AsString();
                        break;
                    case "O":
                        text = el.LookupParameter("Comments")?.AsString();
                        break;
                }
            }
        }

        /// <summary>
        /// Only when a material was found is text replaced, with its name and "  Layer:" on a
        /// second line.
        /// </summary>
        private void GetLayerText(Material material, ref string text, string materialText)
        {
            if (material != null)
            {
                text = (materialText = material.Name) + "\n" + "  Layer:";
            }
        }

        /// <summary>
        /// The updater is registered once; it keeps the legends of this document current when a
        /// floor type changes.
        /// </summary>
        public static void RegisterUpdater(Document document)
        {
            FloorUpdater updater = new FloorUpdater(document.Application.ActiveAddInId);
            if (!UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()))
            {
                UpdaterRegistry.RegisterUpdater(updater, document);
            }
            UpdaterRegistry.RemoveDocumentTriggers(updater.GetUpdaterId(), document);
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), document, new ElementClassFilter(typeof(FloorType)), Element.GetChangeTypeAny());
        }

        /// <summary>
        /// The legend's notes use the document's default text note type and its text size.
        /// </summary>
        private void Initialize()
        {
            this.Type = FloorLegendCommand.Document.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType);
            this.TextSize = FloorLegendCommand.Document.GetElement(this.Type).get_Parameter(BuiltInParameter.TEXT_SIZE).AsDouble() * 304.8;
        }

        /// <summary>
        /// Reads what the document's legends already describe, so that the new notes are added to it.
        /// </summary>
        private void initForm(FloorListForm form)
        {
            this.floorData = new FloorDataHandler(FloorLegendCommand.Document).Read() ?? new FloorCollection();
        }

        /// <summary>
        /// Stores what the legends describe in the document and lets the updater keep them current.
        /// </summary>
        private void SaveLegend()
        {
            new FloorDataHandler(FloorLegendCommand.Document).Save(this.floorData);
            RegisterUpdater(FloorLegendCommand.Document);
        }

        /// <summary>
        /// Places one note of the given text note type in the view.
        /// </summary>
        private TextNote CreateText(Document document, string text, XYZ position, View view, ElementId type)
        {
            return TextNote.Create(document, view.Id, position, text, type);
        }

        /// <summary>
        /// The first free name "Floor Legend N" of a drafting view in the document.
        /// </summary>
        internal static string FreeLegendName(Document document)
        {
            IEnumerable<string> names = new FilteredElementCollector(document).OfClass(typeof(View)).ToElements().Select(v => v.Name);
            int number = 1;
            while (names.Contains(Localization.FloorLegend + " " + number))
            {
                number++;
            }
            return Localization.FloorLegend + " " + number;
        }
    }
}
