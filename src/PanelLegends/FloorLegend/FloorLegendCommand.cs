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
        /// Shows the dialog modally. Legends are created in the LegendCreate callback while the
        /// dialog is still open. If setup throws, this returns Failed with the exception text in
        /// message.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            InitializeProperties(commandData.Application);
            this.Initialize();

            int safetyCoef = 2;

            int maxWidth = (int)(this.TextSize * safetyCoef * 10);//mm
            int rowHeight = (int)(1.5 * this.TextSize * safetyCoef);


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
        /// id. Otherwise notes go into the ActiveView captured at start.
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
                        // "Floor Legend 2". It keeps rising until no view in filteredViews has
                        // that exact name.
                        int number = 1;
                        do
                        {
                            number++;
                        }
                        while (filteredViews.Where((View v) => v.Name == "Floor Legend " + number).FirstOrDefault() != null);
                        // Revit rejects a duplicate view name, which is why the free number is
                        // searched for first.
                        legendView = ViewDrafting.Create(FloorLegendCommand.Document, FloorLegendCommand.Document.GetDefaultElementTypeId(ElementTypeGroup.ViewTypeDrafting));
                        legendView.Name = "Floor Legend " + number;
                        this.GenerateLegend(legendView, form, "");
                        transaction.Commit();
                    }
                    this.selectedfloorIndex++;
                }
            }
            else
            {
                // The displayed item text is read here. GenerateLegend matches it against "Code",
                // "Mark", "Name" and "Note", and any other text leaves every label empty.
                string text = form.ComboBoxMaterials.SelectedItem.ToString();
                this.initForm(form);
                using (Transaction transaction = new Transaction(FloorLegendCommand.Document))
                {
                    transaction.Start("Create floor legend");
                    // This sets the scale on the view that is active now, not on the static
                    // ActiveView that receives the notes.
                    FloorLegendCommand.Document.ActiveView.Scale = 1;
                    this.GenerateLegend(FloorLegendCommand.ActiveView, form, text);
                    transaction.Commit();
                }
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
                legenda[0].Add(text);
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
                // With column index 0 and rowHeight 7, the notes sit at y = -7, -14, -21. In the
                // other layout C# integer division truncates toward zero. For example, with index
                // -3 and rows index 2, x = maxWidth * (-1) and the y offset adds maxWidth * (-1).
                int index = row;
                row = index - 1;
                this.CreateText(FloorLegendCommand.Document, text, new XYZ((form.ComboBoxColumns.SelectedIndex == 0) ? 0.0 : (this.maxWidth * (double)(index / form.ComboBoxRows.SelectedIndex)), (form.ComboBoxColumns.SelectedIndex == 0) ? ((double)row * this.rowHeight) : ((double)row * this.rowHeight + this.maxWidth * (double)(index % form.ComboBoxRows.SelectedIndex)), 0.0), view, this.Type);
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
                        this.CreateText(FloorLegendCommand.Document, materialy[0][i], new XYZ((form.ComboBoxColumns.SelectedIndex == 0) ? 0.0 : (this.maxWidth * (double)(row / form.ComboBoxRows.SelectedIndex)), (form.ComboBoxColumns.SelectedIndex == 0) ? ((double)row * this.rowHeight) : ((double)row * this.rowHeight + this.maxWidth * (double)(row % form.ComboBoxRows.SelectedIndex)), 0.0), view, this.Type);
                        row--;
                    }
                }
            }
        }

        /// <summary>
        /// The mark comes from the element's "Mark", then from its type's "Mark", then falls back
        /// to "". The default mode ("") writes the mark, two spaces and Comments. It cuts that text
        /// to 25 characters plus "..." when longer, then adds the element id on a new line. A
        /// 30-character description keeps its first 25. The other modes ignore the length, and both
        /// branches treat them the same way.
        /// </summary>
        private void GetLegendText(HostObjAttributes el, ref string text, string material)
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
                        text = el.LookupParameter("Kód").AsString() + " " + mark;
                        break;
                    case "M":
                        text = el.LookupParameter("Mark").AsString();
                        break;
                    case "N":
                        text = el.LookupParameter("Name").AsString();
                        break;
                    case "O":
                        text = el.LookupParameter("Comments").AsString();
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
                        text = el.LookupParameter("Kód").AsString() + " " + mark;
                        break;
                    case "M":
                        text = el.LookupParameter("Mark").AsString();
                        break;
                    case "N":
                        text = el.LookupParameter("Name").AsString();
                        break;
                    case "O":
                        text = el.LookupParameter("Comments").AsString();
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
        /// The updater is registered for this document only.
        /// </summary>
        public static void RegisterUpdater(Document document)
        {
            UpdaterRegistry.RegisterUpdater(new FloorUpdater(document.Application.ActiveAddInId), document);
        }
    }
}
