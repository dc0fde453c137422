using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public static class Dataset
{
    /// <summary>
    /// Categories that get coordinates. The same list drives the command's collector, the category
    /// check, PassesFilter and the updater trigger, so adding a category here extends selection,
    /// validation and automatic updates together. Order does not matter, since the list is only
    /// searched with Contains or passed to filters.
    /// </summary>
    public static List<BuiltInCategory> Categories =
        new List<BuiltInCategory>() {
            BuiltInCategory.OST_DataDevices,
            BuiltInCategory.OST_PlumbingFixtures,
            BuiltInCategory.OST_CommunicationDevices,
            BuiltInCategory.OST_StructConnections,
            BuiltInCategory.OST_ElectricalEquipment,
            BuiltInCategory.OST_ElectricalFixtures,
            BuiltInCategory.OST_Doors,
            BuiltInCategory.OST_StructuralColumns,
            BuiltInCategory.OST_StructuralFoundation,
            BuiltInCategory.OST_MechanicalEquipment,
            BuiltInCategory.OST_Rooms,
            BuiltInCategory.OST_MEPSpaces,
            BuiltInCategory.OST_FurnitureSystems,
            BuiltInCategory.OST_Furniture,
            BuiltInCategory.OST_GenericModel,
            BuiltInCategory.OST_Windows,
            BuiltInCategory.OST_LightingFixtures,
            BuiltInCategory.OST_LightingDevices,
            BuiltInCategory.OST_Parking,
            BuiltInCategory.OST_Site,
            BuiltInCategory.OST_FireAlarmDevices,
            BuiltInCategory.OST_DuctAccessory,
            BuiltInCategory.OST_PipeAccessory,
            BuiltInCategory.OST_Sprinklers,
            BuiltInCategory.OST_Columns,
            BuiltInCategory.OST_SpecialityEquipment,
            BuiltInCategory.OST_Entourage,
            BuiltInCategory.OST_Casework,
            BuiltInCategory.OST_TelephoneDevices,
            BuiltInCategory.OST_DuctFitting,
            BuiltInCategory.OST_PipeFitting,
            BuiltInCategory.OST_ConduitFitting,
            BuiltInCategory.OST_CableTrayFitting,
            BuiltInCategory.OST_Planting,
            BuiltInCategory.OST_DuctTerminal,
            BuiltInCategory.OST_SecurityDevices,
            BuiltInCategory.OST_NurseCallDevices,
            BuiltInCategory.OST_FoodServiceEquipment
        };

    static Dataset()
    {
        LicenseManager.Validate(typeof(Dataset));
    }
}
