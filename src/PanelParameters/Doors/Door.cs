using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;


namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Wraps one collected door and works out its type and swing from the drawn arc as soon as it
    /// is built.
    /// </summary>
    public class Door
    {
        private DataPackage Data;

        private DoorGeometry Geometry;

        /// <summary>
        /// True for any type other than Single or Double, so the updater skips Unknown doors.
        /// </summary>
        public bool IsGeometryInvalid
        {
            get
            {
                if (Geometry.DoorType == DoorType.Single || Geometry.DoorType == DoorType.Double)
                    return false;
                else
                    return true;
            }
        }

        public Door(DataPackage data)
        {
            Data = data;

            InitializeProperties(data);
        }

        private void InitializeProperties(DataPackage data)
        {
            Geometry = new DoorGeometry(data);
        }

        /// <summary>
        /// Writes the text that Utils.ConvertToString picks for the current type and swing.
        /// </summary>
        public void SetParameterValue()
        {
            Data.Door.SetParameter(Utils.ConvertToString(Geometry.DoorType, Geometry.DoorSwing));
        }

        public void UpdateParameterValue()
        {
            Data.ActiveView.Document.Regenerate();
        }
    }
}
