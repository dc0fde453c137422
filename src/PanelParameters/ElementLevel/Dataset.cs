using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementLevel;

public static class Dataset
{
    /// <summary>
    /// Building-services categories whose elements this step leaves out. The field is static,
    /// public and not readonly, so a category added, or the list replaced, anywhere holds for every
    /// later lookup while the add-in stays loaded.
    /// </summary>
    public static List<BuiltInCategory> CategoriesWhereToIgnoreParameter = new List<BuiltInCategory>
    {
        BuiltInCategory.OST_DuctCurves,
        BuiltInCategory.OST_PlaceHolderDucts,
        BuiltInCategory.OST_PipeCurves,
        BuiltInCategory.OST_PlaceHolderPipes,
        BuiltInCategory.OST_FlexDuctCurves,
        BuiltInCategory.OST_FlexPipeCurves,
        BuiltInCategory.OST_CableTray,
        BuiltInCategory.OST_Conduit,
        BuiltInCategory.OST_DuctInsulations,
        BuiltInCategory.OST_PipeInsulations,
        BuiltInCategory.OST_DuctFitting,
        BuiltInCategory.OST_DuctAccessory,
        BuiltInCategory.OST_DuctTerminal,
        BuiltInCategory.OST_MechanicalEquipment,
        BuiltInCategory.OST_PipeFitting,
        BuiltInCategory.OST_PipeAccessory,
        BuiltInCategory.OST_PlumbingFixtures,
        BuiltInCategory.OST_Sprinklers,
        BuiltInCategory.OST_CableTrayFitting,
        BuiltInCategory.OST_ConduitFitting,
        BuiltInCategory.OST_ElectricalFixtures,
        BuiltInCategory.OST_LightingFixtures,
        BuiltInCategory.OST_ElectricalEquipment,
        BuiltInCategory.OST_CommunicationDevices,
        BuiltInCategory.OST_LightingDevices,
        BuiltInCategory.OST_FireAlarmDevices
    };
}
