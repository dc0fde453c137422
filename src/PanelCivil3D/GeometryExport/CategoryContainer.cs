/*
 * Wraps one built-in Revit category for a selectable list: the checked flag is kept in
 * DataContext's value store with a change notification, Name is the category's localized label,
 * and the ElementId comes straight from the category.
 */
using RevitTools.Common;
using Autodesk.Revit.DB;

namespace RevitTools.PanelCivil3D.GeometryExport
{
    public class CategoryContainer : DataContext
    {
        #region Fields
        public BuiltInCategory BuiltInCategory;

        /// <summary>
        /// Checked until the user clears it; the form's check box is bound to it.
        /// </summary>
        public bool Checked
        {
            get => GetValue("Checked");
            set
            {
                SetValue("Checked", value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Passes null because GetElementId never reads its document argument.
        /// </summary>
        public ElementId Id => GetElementId(null);

        public string Name
        {
            get => LabelUtils.GetLabelFor(BuiltInCategory);
        }
        #endregion

        #region Constructors
        public CategoryContainer(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
            Checked = true;
        }

        public ElementId GetElementId(Document document)
        {
            return new ElementId(BuiltInCategory);
        }
        #endregion
    }
}
