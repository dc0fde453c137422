using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Карточка "коробка" с расчетами для объекта, который вставлен в границы помещения
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ObjectBoundary
    {
        /// <summary>
        /// This is the box around an inserted object. The constructor sets only StCorner and
        /// RdCorner. NdCorner and ThCorner are private, so only this class can set them, and they
        /// stay null until it does.
        /// </summary>
        private XYZ Location;
        public XYZ StCorner;
        public XYZ RdCorner;

        private XYZ NdCorner;
        private XYZ ThCorner;

        /// <summary>
        /// Each line is built anew on every read. Line.CreateBound throws on a null corner or on
        /// corners closer than Revit's short curve tolerance. StLine and NdLine therefore need
        /// NdCorner and ThCorner set first.
        /// </summary>
        public Line StLine => Line.CreateBound(StCorner, ThCorner);
        public Line NdLine => Line.CreateBound(NdCorner, RdCorner);
        /// <summary>
        /// CrossLine joins the two corners passed to the constructor, so it is the only line that
        /// can be built right after construction.
        /// </summary>
        public Line CrossLine => Line.CreateBound(StCorner, RdCorner);

        // Конструктор получения данных для карточки формирования контура вписанных объектов для удаления из границ помещения
        public ObjectBoundary(XYZ location, XYZ stCorner, XYZ rdCorner)
        {
            Location = location;
            StCorner = stCorner;
            RdCorner = rdCorner;;
        }

        // Расстояние между проекцией указанной точки и точкой вставки объекта
        public double GetDistanceTo(XYZ point)
        {
            return 0;
        }

        // Контур включения указанной карточки
        public CurveData ConnectTo(ObjectBoundary boundary)
        {
            return null;
        }

        // Контур включения указанной точки
        public CurveData ConnectTo(XYZ point)
        {
            return null;
        }

        // Расчет углов объектной геометрии для вставки в границы помещения
        public void Calculate(XYZ outRoomVector, double wallThickness)
        {
        }

        // Формирование контура для удаления из границы помещения
        public List<CurveData> GetCurvesBasedOn(XYZ segmentStartPoint)
        {
            return null;
        }

        public void CreateNotes(Document document)
        {
        }
    }
}
