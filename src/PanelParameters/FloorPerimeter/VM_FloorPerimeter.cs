using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    /// <summary>
    /// View Model class for linking View and ViewModel with MVVM.
    /// </summary>
    public class VM_FloorPerimeter : Common.DataContext
    {
        /// <summary>
        /// Public field, so it is set and read directly by callers.
        /// </summary>
        public Common.Selection Selection;

        #region Data Bindings
        /// <summary>
        /// Get the validity of the selection, depending on the selected floors option.
        /// </summary>
        private bool IsSelectionValid => !OnlySelectedFloorsChecked || AreElementsSelected();

        /// <summary>
        /// Get and set the list of available parameters.
        /// </summary>
        public List<string> Parameters { get; set; }

        /// <summary>
        /// Get and set the state of AllFloors radio button, depending on user selection.
        /// </summary>
        public bool AllFloorsChecked { get; set; }

        /// <summary>
        /// Get and set the state of AllActiveFloors checkbox, depending on user selection.
        /// </summary>
        public bool AllFloorsInActualViewsChecked { get; set; }

        /// <summary>
        /// Get and set the state of SelectedFloors radio button, depending on user selection.
        /// </summary>
        public bool OnlySelectedFloorsChecked { get; set; }

        /// <summary>
        /// Get and set the state of SelectedFloors button, depending on user selection.
        /// </summary>
        public bool IsSelectionButtonEnabled { get; set; }

        /// <summary>
        /// Get and set the state of UseExisting checkbox, depending on user selection.
        /// </summary>
        public bool ExistingParameterChecked { get; set; }

        /// <summary>
        /// Get and set the state of Parameters Combobox, depending on user selection.
        /// </summary>
        public bool IsParametersBoxEnabled { get; set; }

        /// <summary>
        /// Get and set the value of the selected parameter.
        /// </summary>
        public string SelectedParameter { get; set; }

        /// <summary>
        /// Get and set the state of CreateNew checkbox, depending on user selection.
        /// </summary>
        public bool NewParameterChecked { get; set; }

        /// <summary>
        /// Get and set the state of ExistingParameters Combobox, depending on user selection.
        /// </summary>
        public bool IsNewParameterEnabled { get; set; }

        /// <summary>
        /// Get and set the value of the new parameter.
        /// </summary>
        public string NewParameterText { get; set; }

        /// <summary>
        /// Get and set the state of the OK button.
        /// </summary>
        public bool IsOKButtonEnabled { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Properties are filled during construction, so the view model is complete before the form
        /// binds to it.
        /// </summary>
        public VM_FloorPerimeter(UIDocument uiDocument)
        {
            InitializeProperties(uiDocument);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize properties of view model.
        /// </summary>
        /// <param name="uiDocument">Actual UIDocument</param>
        private void InitializeProperties(UIDocument uiDocument)
        {
            Selection = new Common.Selection(uiDocument);
            // The parameter list is loaded before the option defaults are set, so it is already in
            // place when they are assigned.
            GetParameters();
            SetSelectedOptions();
        }

        /// <summary>
        /// Initialize variables for Selected radiobuttons.
        /// </summary>
        private void SetSelectedOptions()
        {
            AllFloorsChecked = true;
            AllFloorsInActualViewsChecked = false;
            OnlySelectedFloorsChecked = false;
            IsSelectionButtonEnabled = false;
            ExistingParameterChecked = Parameters.Count > 0;
            NewParameterChecked = !ExistingParameterChecked;
            IsParametersBoxEnabled = ExistingParameterChecked;
            IsNewParameterEnabled = NewParameterChecked;
            SelectedParameter = Parameters.FirstOrDefault();
            IsOKButtonEnabled = IsSelectionValid && IsParameterSelected();
        }

        /// <summary>
        /// Get the shared parameters currently available for the elements.
        /// </summary>
        private void GetParameters()
        {
            Parameters = Floors(new FilteredElementCollector(Selection.UIDocument.Document))
                .SelectMany(floor => floor.Parameters)
                .Where(parameter => parameter.StorageType == StorageType.Double && !parameter.IsReadOnly)
                .Select(parameter => parameter.Definition.Name)
                .Distinct()
                .OrderBy(name => name)
                .ToList();
        }

        /// <summary>
        /// The floors among the collected elements.
        /// </summary>
        private static IEnumerable<Element> Floors(FilteredElementCollector collector)
        {
            return collector.WherePasses(Dataset.FloorFilter).WhereElementIsNotElementType().ToElements();
        }

        /// <summary>
        /// Check if a parameter option has been selected.
        /// </summary>
        /// <returns>Validity of selection.</returns>
        private bool IsParameterSelected() => ExistingParameterChecked
            ? !string.IsNullOrEmpty(SelectedParameter)
            : !string.IsNullOrWhiteSpace(NewParameterText);

        /// <summary>
        /// Check if an element has been selected.
        /// </summary>
        /// <returns>Validity of selection.</returns>
        private bool AreElementsSelected() => Selection.UIDocument.Selection.GetElementIds()
            .Any(id => Dataset.FloorFilter.PassesFilter(Selection.UIDocument.Document.GetElement(id)));

        /// <summary>
        /// Get the selected elements.
        /// </summary>
        /// <returns>List of selected elements.</returns>
        public List<Element> GetElements()
        {
            Document document = Selection.UIDocument.Document;
            if (OnlySelectedFloorsChecked)
                return Floors(new FilteredElementCollector(document, Selection.UIDocument.Selection.GetElementIds())).ToList();
            if (AllFloorsInActualViewsChecked)
                return Floors(new FilteredElementCollector(document, document.ActiveView.Id)).ToList();
            return Floors(new FilteredElementCollector(document)).ToList();
        }

        /// <summary>
        /// Create the new length parameter for floors, as the element level tool creates its parameter.
        /// </summary>
        public void CreateParameter()
        {
            Document document = Selection.UIDocument.Document;
            var categories = new CategorySet();
            categories.Insert(Category.GetCategory(document, new ElementId(BuiltInCategory.OST_Floors)));
            ElementLevel.CreateSharedParameter.Bind(document, NewParameterText, categories, true, SpecTypeId.Length);
        }

        /// <summary>
        /// Get the selected parameter.
        /// </summary>
        /// <returns>Name of the selected parameter.</returns>
        public string GetParameter()
        {
            return ExistingParameterChecked ? SelectedParameter : NewParameterText;
        }
        #endregion
    }
}
