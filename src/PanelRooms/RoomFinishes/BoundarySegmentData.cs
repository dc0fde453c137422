using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class BoundarySegmentData
    {
        BoundarySegment BoundarySegment;
        CurveData CurveData;

        static BoundarySegmentData()
        {
            LicenseManager.Validate(typeof(BoundarySegmentData));
        }

        public BoundarySegmentData(BoundarySegment boundarySegment)
        {
            this.BoundarySegment = boundarySegment;
            this.InitializeProperties(boundarySegment);
        }

        void InitializeProperties(BoundarySegment boundarySegment)
        {
            // The curve data is built once here and reused by every later call.
            this.CurveData = new CurveData(boundarySegment.GetCurve());
        }

        /// <summary>
        /// The curve's points moved by offset along the vector.
        /// </summary>
        public List<XYZ> GetTessellation(double offset, XYZ vector)
        {
            return GetTessellation(offset, 0, vector);
        }

        /// <summary>
        /// The curve's points moved by offset along the vector and raised by diffZ.
        /// </summary>
        public List<XYZ> GetTessellation(double offset, double diffZ, XYZ vector)
        {
            return CurveData.Tessellation.Select(point => point + vector * offset + XYZ.BasisZ * diffZ).ToList();
        }

        public XYZ GetNormalToRoom(Room room)
        {
            return BoundarySegment.GetNormalToRoom(room);
        }

        public double GetSegmentWallWidth()
        {
            // The 0.1 is taken as internal units (feet) and converted to metres: 0.1 ft gives
            // 0.03048 m.
            return UnitUtils.ConvertFromInternalUnits(0.1, UnitTypeId.Meters);
        }

        public double GetSegmentLength()
        {
            // Only straight segments set Length, so any other curve reports 0.
            return CurveData.Length;
        }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class CurveData
    {
        public Line Line;
        public XYZ StartPoint;
        public XYZ EndPoint;
        public XYZ Direction;
        public double Length;
        public List<XYZ> Tessellation;

        static CurveData()
        {
            LicenseManager.Validate(typeof(CurveData));
        }

        public CurveData(Curve curve)
        {
            this.InitializeProperties(curve);
        }

        void InitializeProperties(Curve curve)
        {
            this.Tessellation = curve?.Tessellate().ToList() ?? new List<XYZ>();

            // A null curve or any curve that is not exactly a Line leaves Line, the points and
            // Direction null and Length at 0.
            if (curve != null && curve.GetType() == typeof(Line))
            {
                var line = (Line)curve;
                if (line != null)
                {
                    this.Line = line;
                    this.StartPoint = line.GetEndPoint(0);
                    this.EndPoint = line.GetEndPoint(1);
                    this.Direction = line.Direction;
                    this.Length = line.Length;
                }
            }

            this.InitializeTessellation();
        }

        void InitializeTessellation()
        {
            List<XYZ> parameters = new List<XYZ>() { StartPoint, EndPoint };

            if (Line == null)
            {
                parameters = Tessellation;
            }

            if (StartPoint == null) StartPoint = parameters[0];
            if (EndPoint == null) EndPoint = parameters[1];
        }
    }
}
