using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// View model for the element-parameter dialog. Its properties are read by Service when the
    /// user confirms.
    /// </summary>
    public class VM_ElementLevel : DataContext
    {
        public VM_ElementLevel()
        {
            this.Selection = new Selection(Service.UIApplication, nameof(Selection));
            this.Buttons = new Buttons();

            // Must run after Selection and Buttons exist. GetParameters reads the scope flags,
            // which all start true, so the first parameter list comes from the current selection.
            this.SetProperties();
        }


        #region Properties

        public Selection Selection;

        public Buttons Buttons { get; set; }

        public bool AllElementsInProjectIsChecked { get; set; } = true;

        public bool AllElementsInViewIsChecked { get; set; } = true;

        public bool OnlySelectedElementsIsChecked { get; set; } = true;

        public bool OnlyCategoryElementsIsChecked { get; set; } = true;

        public List<Category> Categories { get; set; }

        public Category SelectedCategory { get; set; }

        public bool UseExistingParameterIsChecked { get; set; } = true;

        public List<Definition> Parameters { get; set; }

        public Definition SelectedParameter { get; set; }

        public bool CreateParameterIsChecked { get; set; } = true;

        public string ParameterName { get; set; }

        public bool UseUpdater { get; set; } = true;

        #endregion


        #region Methods

        private void SetProperties()
        {
            this.GetCategories();
            this.GetParameters();
        }

        private void GetCategories()
        {
            this.Categories = Service.Document.Settings.Categories.
                Cast<Category>().
                OrderBy(c => c.Name).
                ToList();

            // Null when the document has no categories.
            this.SelectedCategory = this.Categories.FirstOrDefault();
        }

        private void GetParameters()
        {
            var d = Service.Document;

            List<Element> elements = null;

            // Precedence: selection, then active view, then whole project. Because all flags
            // default to true, the selection branch wins unless the flags are cleared.
            if (this.OnlySelectedElementsIsChecked)
            {
                elements = this.GetSelectedElements();
            }
            else if (this.AllElementsInViewIsChecked)
            {
                using (FilteredElementCollector c = new FilteredElementCollector(d, d.ActiveView.Id).
                    WhereElementIsNotElementType())
                    elements = c.ToList();
            }
            else
            {
                using (FilteredElementCollector c = new FilteredElementCollector(d).
                     WhereElementIsNotElementType())
                    elements = c.ToList();
            }

            // Keyed by name: when several elements carry a parameter with the same name, only the
            // first definition met is kept.
            var parameters = new Dictionary<string, Definition>();
            foreach (Element e in elements)
            {
                var elementParameters = e.GetOrderedParameters();

                foreach (var ep in elementParameters)
                {
                    var name = ep.Definition.Name;
                    var parameter = ep.Definition;

                    if (!parameters.ContainsKey(name))
                        parameters.Add(name, parameter);
                }
            }

            this.Parameters = parameters.Values.
                OrderBy(p => p.Name).
                ToList();

            // Null when no element was found, for example when nothing is selected.
            this.SelectedParameter = Parameters.FirstOrDefault();
        }

        private List<Element> GetSelectedElements()
        {
            var d = Service.Document;
            var uiDocument = Service.UIDocument;
            var elements = new List<Element>();

            var selectedElementsIsEmpty = uiDocument.Selection.GetElementIds().Count == 0;

            // An empty selection yields an empty list, not null.
            if (selectedElementsIsEmpty)
            { }
            else
            {
                if (this.OnlyCategoryElementsIsChecked)
                {
                    // Elements are matched by comparing category ids as BuiltInCategory values.
                    var selectedCategory = (BuiltInCategory)this.SelectedCategory.Id.IntegerValue;

                    foreach (var id in uiDocument.Selection.GetElementIds())
                    {
                        var element = d.GetElement(id);

                        var elementCategory = (BuiltInCategory)element.Category.Id.IntegerValue;

                        if (selectedCategory == elementCategory)
                            elements.Add(element);
                    }
                }
                else
                {
                    foreach (var id in uiDocument.Selection.GetElementIds())
                        elements.Add(d.GetElement(id));
                }
            }

            return elements;
        }

        private bool IsParameterSelected()
        {
            // Choosing an existing parameter is enough on its own. A new parameter also needs a
            // name that is not blank.
            return this.UseExistingParameterIsChecked
                   ||
                   (this.CreateParameterIsChecked && !string.IsNullOrWhiteSpace(this.ParameterName));
        }

        private bool AreElementsSelected()
        {
            // Project or view scope always counts as a valid target. Selection scope needs at
            // least one selected element.
            return this.AllElementsInProjectIsChecked
                   ||
                   this.AllElementsInViewIsChecked
                   ||
                   (this.OnlySelectedElementsIsChecked && this.Selection.UIDocument.Selection.GetElementIds().Count != 0);
        }

        public void CheckBtnOKValidity()
        {
            var isParameterSelected = IsParameterSelected();
            var areElementsSelected = AreElementsSelected();

            this.Buttons.OKBtnEnabled = isParameterSelected && areElementsSelected;
        }

        public ElementCollection GetElements()
        {
            var elementCollection = new ElementCollection();

            // Same precedence as GetParameters. Only the selection case fills Elements; the other
            // cases set only CollectorType and leave Elements unset.
            if (this.OnlySelectedElementsIsChecked)
            {
                elementCollection.Elements = this.GetSelectedElements();
                elementCollection.CollectorType = CollectorType.SelectedElements;
            }
            else if (this.AllElementsInViewIsChecked)
            {
                elementCollection.CollectorType = CollectorType.AllElementsInView;
            }
            else
            {
                elementCollection.CollectorType = CollectorType.AllElementsInProject;
            }

            return elementCollection;
        }

        public ParameterProperties GetParameterProperties()
        {
            var parameterProperties = new ParameterProperties();
            // Existing-parameter mode wins when both flags are set. If neither is set, Type keeps
            // its default value.
            if (this.UseExistingParameterIsChecked)
            {
                parameterProperties.Definition = this.SelectedParameter;
                parameterProperties.Type = ElementParameterType.ExistingProjectParameter;
            }
            else if (this.CreateParameterIsChecked)
            {
                parameterProperties.Name = this.ParameterName;
                parameterProperties.Type = ElementParameterType.NewProjectParameter;
                // The new parameter is created as a type parameter, and values on elements that
                // already exist are written too.
                parameterProperties.CreateAsInstance = false;
                parameterProperties.UpdateExistingValues = true;
            }

            parameterProperties.UseUpdater = this.UseUpdater;
            return parameterProperties;
        }

        #endregion
    }
}
