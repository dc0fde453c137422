using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Контейнер дуги дверей(окон) для обработки геометрии
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ArcContainer 
    {
        private Arc Arc;
        private XYZ Start;
        private XYZ End;
        /// <summary>
        /// Midpoint of the chord between the arc ends, not the arc centre. For example, ends at
        /// (0,0,0) and (2,0,0) give (1,0,0).
        /// </summary>
        public XYZ StartEndCenter => (Start + End) / 2;
        /// <summary>
        /// Reads the wrapped Arc, so Arc must be set before Radius is used.
        /// </summary>
        public double Radius => Arc.Radius;

        public ArcContainer(Arc arc)
        {
        }

        private void InitializeProperties(Arc arc)
        {
        }

        // Проверка нахождения двери в контуре помещения
        private bool IsInRoom(Room room)
        {
            return true;
        }

        // Проверка нахождения линии внутри контура помещения
        public bool IntersectionWith(Line line)
        {
            return true;
        }

        // Направление открывания двери
        public DoorOpening OpenDirection(Room room)
        {
            return default(DoorOpening);
        }

    }
}
