using RevitTools.Common;
using Autodesk.Revit.DB;

namespace RevitTools.PanelCivil3D.GeometryExport
{
    public class CategoryContainer : DataContext
    {
        #region Fields
        public BuiltInCategory BuiltInCategory;

        public bool IsChecked
        {
            // Always true, and the setter discards its value, so every category counts as
            // selected.
            get => true;
            set
            {
                // Method intentionally left empty.
            }
        }
        public string Name
        {
            // Looks up Revit's display label for the category, so the shown name follows Revit's
            // UI language.
            get => LabelUtils.GetLabelFor(BuiltInCategory);
        }
        #endregion

        #region Constructors
        public CategoryContainer(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
        }

        /// <summary>
        /// The document argument is not used; the id comes only from the built-in category value.
        /// </summary>
        public ElementId GetElementId(Document document)
        {
            return new ElementId(BuiltInCategory);
        }
        #endregion
    }
}
