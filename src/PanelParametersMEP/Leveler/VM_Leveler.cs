using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// View model for the leveler dialog. The constructor reads the document and selection from
    /// Service's static fields, so Service must be initialized before this is created.
    /// </summary>
    public class VM_Leveler : DataContext
    {
        #region Properties
        public List<Element> SelectedElements = null;

        public bool AllElementsInViewIsChecked { get; set; } = true;
        public bool OnlySelectedElementsIsChecked { get; set; } = true;
        public bool OnlyCategoryElementsIsChecked { get; set; } = true;
        public bool IsSelectionButtonEnabled { get; set; } = true;
        public bool IsOKButtonEnabled { get; set; } = true;
        public bool IsCategoriesComboBoxEnabled { get; set; } = true;


        public List<Category> Categories { get; set; }
        public Category SelectedCategory { get; set; }
        public List<Level> Levels { get; set; }
        public Level SelectedLevel { get; set; }
        #endregion

        #region Constructors
        public VM_Leveler()
        {
            SetProperties();
        }
        #endregion

        #region Set Values Methods
        private void SetProperties()
        {
            GetCategories();
            GetLevels();
            GetPreSelectedElements();
        }

        private void GetCategories()
        {
            // Only top-level model categories are offered. The first by name becomes the default,
            // or null when none qualify.
            Categories = Service.Document.Settings.Categories
                .Cast<Category>()
                .Where(c => IsCategoryValid(c))
                .OrderBy(c => c.Name)
                .ToList();

            SelectedCategory = Categories.FirstOrDefault();
        }

        private bool IsCategoryValid(Category category)
        {
            bool validCategory = (category != null)
                && (category.CategoryType == CategoryType.Model)
                && (category.CanAddSubcategory == false)
                && (category.IsSubcategory == false);

            return validCategory;
        }

        private void GetLevels()
        {
            // Levels are sorted by elevation, lowest first. The lowest becomes the default target,
            // or null if the document has none.
            Levels = new FilteredElementCollector(Service.Document)
                .OfCategory(BuiltInCategory.OST_Levels)
                .WhereElementIsNotElementType()
                .Cast<Level>()
                .OrderBy(l => l.Elevation)
                .ToList();

            SelectedLevel = Levels.FirstOrDefault();
        }

        private void GetPreSelectedElements()
        {
            SelectedElements = Service.UIDocument.Selection.GetElementIds()
                .Select(eId => Service.Document.GetElement(eId))
                .ToList();

            // With nothing pre-selected, the selected-only mode is switched off and the dialog
            // starts in the all-in-view mode.
            if (SelectedElements.Count == 0) 
            {
                OnlySelectedElementsIsChecked = false;
                IsSelectionButtonEnabled = false;

                AllElementsInViewIsChecked = true;
                OnlyCategoryElementsIsChecked = false;
                IsOKButtonEnabled = true;
                IsCategoriesComboBoxEnabled = false;
            }
        }

        /// <summary>
        /// Selected-only mode wins over the other modes and returns the pre-selection unfiltered,
        /// so it may hold any element type. The other modes return only MEPCurve elements from the
        /// active view.
        /// </summary>
        public List<Element> GetElements()
        {
            if (OnlySelectedElementsIsChecked)
                return SelectedElements;

            List<Element> elements = new FilteredElementCollector(Service.Document, Service.Document.ActiveView.Id)
                .OfClass(typeof(MEPCurve))
                .ToList();

            if (OnlyCategoryElementsIsChecked)
                return elements.Where(e => e.Category.Id == SelectedCategory.Id).ToList();
            else
                return elements;
        }
        #endregion
    }
}
