using System;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Four corner points, start distance and area found for one work opening element.
    /// </summary>
    public class FoundHole
    {
        public FoundHole(ElementId id)
        {
            this.HoleElementID = id;
        }

        public ElementId HoleElementID { get; private set; }

        public XYZ Point1 { get; set; }

        public XYZ Point2 { get; set; }

        public XYZ Point3 { get; set; }

        public XYZ Point4 { get; set; }

        public double DistanceStart { get; set; }

        public double Area { get; set; }

        /// <summary>
        /// The opening element, and what the opening dialog shows and matches of it.
        /// </summary>
        public Element Element { get; set; }

        public string Name { get; set; }

        public string ElementName { get; set; }

        public XYZ DisplayPoint { get; set; }

        public XYZ LocationPoint { get; set; }

        public bool isChecked { get; set; }

        public Type InstanceType { get; set; }
    }
}
