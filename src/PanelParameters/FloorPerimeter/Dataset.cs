using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    /// <summary>
    /// Shared floor category filter, built once when Dataset is first accessed.
    /// </summary>
    public static class Dataset
    {
        public static ElementCategoryFilter FloorFilter;
        
        static Dataset()
        {
            FloorFilter = new ElementCategoryFilter(BuiltInCategory.OST_Floors);
        }
    }
}
