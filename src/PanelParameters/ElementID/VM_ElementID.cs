using Ixsato.Licence.Common;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelParameters.ElementID.Forms;
using RevitTools.PanelParameters.ElementID.Updater;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace RevitTools.PanelParameters.ElementID
{
    /// <summary>
    /// View model for the dialog. The radio buttons share a group, so one selection flag and one
    /// parameter flag are expected to be true.
    /// </summary>
    public class VM_ElementID : RevitTools.Common.DataContext
    {
        private Autodesk.Revit.DB.Document Document;

        public bool AllElementsInProject { get; set; }
        public bool AllElementsInView { get; set; }
        public bool OnlySelectedElements { get; set; }
        public bool OnlySelectedCategory { get; set; }
        public List<Autodesk.Revit.DB.Category> Categories { get; set; }
        public Autodesk.Revit.DB.Category SelectedCategory { get; set; }
        public bool UseExistingParameter { get; set; }
        public bool CreateNewParameter { get; set; }
        public List<string> Parameters { get; set; }
        public string SelectedParameter { get; set; }
        public string ParameterName { get; set; }
        public bool UpdaterChecked { get; set; }
        /// <summary>
        /// The binding only sees a new value when RefreshConfirm raises the change.
        /// </summary>
        public bool IsConfirmEnabled { get => ParameterValid; }
        private bool ParameterValid { get => !string.IsNullOrEmpty(GetParameterName()); }
        /// <summary>
        /// Filled by the pick in the dialog. It stays null until a pick completes.
        /// </summary>
        public List<Autodesk.Revit.DB.ElementId> SelectedElements;

        public VM_ElementID(Autodesk.Revit.DB.Document document)
        {
            InitializeProperties(document);
        }

        private void InitializeProperties(Autodesk.Revit.DB.Document document)
        {
            Document = document;
            AllElementsInProject = true;
            AllElementsInView = false;
            OnlySelectedElements = false;
            OnlySelectedCategory = false;

            GetCategories();
            SelectedCategory = Categories.FirstOrDefault();

            UseExistingParameter = true;
            CreateNewParameter = false;

            GetParameters();
            SelectedParameter = Parameters.FirstOrDefault();
            // The name for a new parameter defaults to the tool title.
            ParameterName = RevitTools.PanelParameters.ElementID.Localization.ToolTitle;
            UpdaterChecked = false;
        }

        private void GetParameters()
        {
            Parameters = new List<string>();
            // Collects every parameter bound in the project, sorted by name, so the
            // existing-parameter choice offers only project parameters.
            var iterator = Document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                Parameters.Add(iterator.Key.Name);
            }
            Parameters = Parameters.OrderBy(p => p).ToList();
        }

        private void GetCategories()
        {
            Categories = Document.Settings.Categories
                .Cast<Autodesk.Revit.DB.Category>()
                .OrderBy(c => c.Name)
                .ToList();
        }

        /// <summary>
        /// The flags are checked in order, so the first true one wins. Returns null when no flag is
        /// set, and an empty list for selected elements before any pick. Project and category modes
        /// leave out element types; the view collector keeps whatever the view holds.
        /// </summary>
        public List<Autodesk.Revit.DB.ElementId> GetElements()
        {
            if (AllElementsInProject)
            {
                return new FilteredElementCollector(Document)
                    .WhereElementIsNotElementType()
                    .ToElementIds()
                    .Cast<Autodesk.Revit.DB.ElementId>()
                    .ToList();
            }
            if (AllElementsInView)
            {
                return new FilteredElementCollector(Service.Document, Service.ActiveView.Id).ToElementIds()
                    .Cast<Autodesk.Revit.DB.ElementId>().ToList();
            }
            if (OnlySelectedElements)
            {
                return SelectedElements ?? new List<Autodesk.Revit.DB.ElementId>();
            }
            if (OnlySelectedCategory)
            {
                return new FilteredElementCollector(Document)
                    .OfCategoryId(SelectedCategory.Id)
                    .WhereElementIsNotElementType()
                    .ToElementIds()
                    .Cast<Autodesk.Revit.DB.ElementId>()
                    .ToList();
            }

            return null;
        }

        /// <summary>
        /// Empty when neither parameter mode is chosen, which keeps Confirm disabled.
        /// </summary>
        public string GetParameterName()
        {
            if (UseExistingParameter)
            {
                return SelectedParameter;
            }
            if (CreateNewParameter)
            {
                return ParameterName;
            }

            return "";
        }

        public void RefreshConfirm()
        {
            OnPropertyChanged("IsConfirmEnabled");
        }
    }
}
