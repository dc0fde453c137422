using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates
{
    /// <summary>
    /// View model for the coordinates form. It holds the element-selection mode, the chosen
    /// category and the six target parameter names.
    /// </summary>
    public class VM_Coordinates : Common.DataContext
    {
        public List<Category> Categories { get; set; }
        public Category SelectedCategory { get; set; }
        public List<ElementId> SelectedElements;

        public bool AllElementsInViewChecked { get; set; }
        public bool OnlySelectionChecked { get; set; }
        public bool OnlySelectedCategoryChecked { get; set; }
        public bool GlobalPointChecked { get; set; }
        public bool LocalPointChecked { get; set; }
        public bool IsUpdaterChecked { get; set; }

        public string GlobalXName { get; set; }
        public string GlobalYName { get; set; }
        public string GlobalZName { get; set; }
        public string LocalXName { get; set; }
        public string LocalYName { get; set; }
        public string LocalZName { get; set; }

        public double SurveyPointOpacity { get => 0f; }
        public double ProjectPointOpacity { get => 0f;  }

        public bool IsConfirmEnabled { get => true; }

        public VM_Coordinates()
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
        }

        private void GetSelection() 
        {
        }

        private void GetCategories()
        {
        }

        private void SetDefaultOptions()
        {
        }

        private void SetDefaultParameterNames()
        {
        }

        private DefaultPoint GetDefaultPoint() => GlobalPointChecked ? DefaultPoint.BasePoint : DefaultPoint.SurveyPoint;

        /// <summary>
        /// Builds a new snapshot each call, so later changes to the form do not reach updaters
        /// until this is called again.
        /// </summary>
        public UpdaterProperties GetUpdaterProperties()
        {
            var updaterProperties = new UpdaterProperties
            {
                UpdateAllElementsInView = AllElementsInViewChecked,
                UpdateOnlySelectedElements = OnlySelectionChecked,
                UpdateOnlySelectedCategory = OnlySelectedCategoryChecked,
                IsGlobalPointOn = GlobalPointChecked,
                SelectedCategory = SelectedCategory,
                GlobalXName = GlobalXName,
                GlobalYName = GlobalYName,
                GlobalZName = GlobalZName,
                LocalXName = LocalXName,
                LocalYName = LocalYName,
                LocalZName = LocalZName
            };

            return updaterProperties;
        }

        /// <summary>
        /// Any mode other than picked selection collects by SelectedCategory across the whole
        /// document, so SelectedCategory must be set or this throws.
        /// </summary>
        public List<ElementId> GetElements()
        {
            if (OnlySelectionChecked)
                return SelectedElements;

            return new FilteredElementCollector(Service.Document)
                .OfCategoryId(SelectedCategory.Id)
                .WhereElementIsNotElementType()
                .ToElementIds()
                .ToList();
        }

        public void CheckConfirmButton()
        {
        }
    }
}
