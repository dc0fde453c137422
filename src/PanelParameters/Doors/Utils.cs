using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;


namespace RevitTools.PanelParameters.Doors
{
    public static class Utils
    {
        /// <summary>
        /// Single doors map to the Left or Right marker, and any swing other than LeftSide gives
        /// Right. Double doors use the enum name, and Unknown or any other type gives Other.
        /// </summary>
        public static string ConvertToString(DoorType doorType, DoorSwing doorSwing)
        {
            SavedData savedData = new SavedData();

            switch (doorType)
            {
                case DoorType.Single:
                    return DoorSwing.LeftSide == doorSwing
                           ? savedData.Left
                           : savedData.Right;
                case DoorType.Double:
                    return doorSwing.ToString();
                case DoorType.Unknown:
                default:
                    return savedData.Other;
            }
        }

        /// <summary>
        /// Every storage read and write in this namespace goes through this one schema.
        /// </summary>
        public static Schema GetSchema() => SchemaProxy.DatasetDoors;
    }
}
