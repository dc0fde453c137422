using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Turns a face's triangulated vertices into a closed chain of line segments.
    /// </summary>
    public class FaceAnalyzer
    {
        Face Face;
        private List<CurveContainer> Curves;

        public FaceAnalyzer(Face face)
        {
            InitializeProperties(face);
        }

        private void InitializeProperties(Face face)
        {
            Face = face;

            GetCurves();
        }

        private void GetCurves()
        {
            Curves = new List<CurveContainer>();

            List<XYZ> points = Tesselate();

            for (int i = 0; i < points.Count; i++)
            {
                // The last point connects back to the first, closing the loop.
                int iIndex = i == points.Count - 1 ? 0 : i + 1;
                // Line.CreateBound throws when two consecutive points coincide or lie closer than
                // the Revit short-curve tolerance.
                Curves.Add(new CurveContainer(Line.CreateBound(points[i], points[iIndex])));
            }
        }

        public List<XYZ> Tesselate()
        {
            // Vertices come in mesh order, which sets the order of the segments built from them.
            return new List<XYZ>(Face.Triangulate().Vertices);
        }
    }
}
