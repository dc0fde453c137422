/*
 * Holds category filters built once in the static constructor. CategoryFilter matches the duct,
 * pipe, cable tray, fitting, accessory, terminal and mechanical equipment categories that
 * ConnectorsManager uses both to collect free connectors and to filter the selection. DuctFilter
 * matches duct fittings only.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelConnect.ElementConnector
{
    [LicenseProvider(typeof(LicenseProvider))]
    public static class Dataset
    {
        public static ElementMulticategoryFilter CategoryFilter;

        public static ElementCategoryFilter DuctFilter;

        static Dataset()
        {
            // Elements outside these eleven categories are ignored both when gathering free
            // connectors and when reading the selection.
            CategoryFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctCurves,
                BuiltInCategory.OST_DuctFitting,
                BuiltInCategory.OST_DuctAccessory,
                BuiltInCategory.OST_PlaceHolderDucts,
                BuiltInCategory.OST_DuctTerminal,
                BuiltInCategory.OST_FlexDuctCurves,
                BuiltInCategory.OST_CableTrayFitting,
                BuiltInCategory.OST_PipeFitting,
                BuiltInCategory.OST_CableTray,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_PipeCurves
            });
            DuctFilter = new ElementCategoryFilter(BuiltInCategory.OST_DuctFitting);
        }
    }
}
