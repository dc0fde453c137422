using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelDucts.ElementConnector
{
    /// <summary>
    /// Filters are built once in the static constructor and shared by every caller.
    /// </summary>
    public static class Dataset
    {
        public static ElementMulticategoryFilter CategoryFilter;

        public static ElementCategoryFilter DuctFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dataset()
        {
            // An element passes if its category is any one in this list.
            CategoryFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctCurves,
                BuiltInCategory.OST_DuctFitting,
                BuiltInCategory.OST_DuctAccessory,
                BuiltInCategory.OST_DuctTerminal,
                BuiltInCategory.OST_FlexDuctCurves,
                unchecked((BuiltInCategory)(-2008126)),
                unchecked((BuiltInCategory)(-2008160)),
                BuiltInCategory.OST_PipeFitting,
                unchecked((BuiltInCategory)(-2008130)),
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_PipeCurves,
            });

            // Duct fittings only, a subset of what CategoryFilter already matches.
            DuctFilter = new ElementCategoryFilter(BuiltInCategory.OST_DuctFitting);
        }
    }
}
