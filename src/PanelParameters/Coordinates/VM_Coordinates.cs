using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using static RevitTools.PanelParameters.Coordinates.ActiveContext;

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

        /// <summary>
        /// Confirm needs a point to write and, for the picked selection, picked elements.
        /// </summary>
        public bool IsConfirmEnabled => (GlobalPointChecked || LocalPointChecked)
            && (!OnlySelectionChecked || SelectedElements?.Count > 0);

        public DefaultPoint DefaultPoint => GetDefaultPoint();

        public Dictionary<Coordinate, string> GlobalParameters => new()
        {
            { Coordinate.X, GlobalXName }, { Coordinate.Y, GlobalYName }, { Coordinate.Z, GlobalZName }
        };

        public Dictionary<Coordinate, string> LocalParameters => new()
        {
            { Coordinate.X, LocalXName }, { Coordinate.Y, LocalYName }, { Coordinate.Z, LocalZName }
        };

        public VM_Coordinates()
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            GetSelection();
            GetCategories();
            SetDefaultOptions();
            SetDefaultParameterNames();
        }

        private void GetSelection() 
        {
            SelectedElements = ActiveUIDocument.Selection.GetElementIds().ToList();
        }

        /// <summary>
        /// The supported categories the document's elements are of, by name.
        /// </summary>
        private void GetCategories()
        {
            Categories = new FilteredElementCollector(ActiveDocument)
                .WherePasses(Filters.CategoryFilter)
                .WhereElementIsNotElementType()
                .Select(element => element.Category)
                .GroupBy(category => category.Id)
                .Select(group => group.First())
                .OrderBy(category => category.Name)
                .ToList();
            SelectedCategory = Categories.FirstOrDefault();
        }

        private void SetDefaultOptions()
        {
            OnlySelectionChecked = SelectedElements.Count > 0;
            AllElementsInViewChecked = !OnlySelectionChecked;
            OnlySelectedCategoryChecked = false;
            GlobalPointChecked = true;
            LocalPointChecked = false;
            IsUpdaterChecked = true;
        }

        private void SetDefaultParameterNames()
        {
            GlobalXName = ParameterNames.GlobalXCoordinate;
            GlobalYName = ParameterNames.GlobalYCoordinate;
            GlobalZName = ParameterNames.GlobalZCoordinate;
            LocalXName = ParameterNames.LocalXCoordinate;
            LocalYName = ParameterNames.LocalYCoordinate;
            LocalZName = ParameterNames.LocalZCoordinate;
        }

        private DefaultPoint GetDefaultPoint() => GlobalPointChecked
            ? LocalPointChecked ? DefaultPoint.Both : DefaultPoint.Global
            : LocalPointChecked ? DefaultPoint.Local : DefaultPoint.None;

        /// <summary>
        /// Builds a new snapshot each call, so later changes to the form do not reach updaters
        /// until this is called again.
        /// </summary>
        public UpdaterProperties GetUpdaterProperties()
        {
            var updaterProperties = new UpdaterProperties
            {
                DefaultPoint = DefaultPoint,
                GlobalParameters = GlobalParameters,
                LocalParameters = LocalParameters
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

            return new FilteredElementCollector(ActiveDocument)
                .OfCategoryId(SelectedCategory.Id)
                .WhereElementIsNotElementType()
                .ToElementIds()
                .ToList();
        }

        public void CheckConfirmButton()
        {
            NotifyPropertyChanged(nameof(IsConfirmEnabled));
        }
    }
}
