using System;
using Autodesk.Revit.DB;


namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Holds an arc's end points, its radius and a copy of its centre with the minus sign taken off
    /// every coordinate.
    /// </summary>
    public class ArcContainer
    {
        private Arc Arc;

        private XYZ Start;

        private XYZ End;

        public XYZ StartEndCenter { get; private set; }

        public double Radius      { get; private set; }

        public ArcContainer(Arc arc)
        {
            InitializeProperties(arc);
        }

        private void InitializeProperties(Arc arc)
        {
            Arc   = arc;
            Start = Arc.GetEndPoint(0);
            End   = Arc.GetEndPoint(1);


            XYZ center = Arc.Center;

            double xData = center.X;
            double yData = center.Y;
            double zData = center.Z;

            // Each negative coordinate is turned into text, loses its minus sign and is parsed
            // back, so (-3.5, 2, -1) is stored as (3.5, 2, 1).
            if (center.X < 0)
            {
                xData = center.X.
                        ToString().
                        Replace("-", string.Empty).
                        ToDouble();
            }
            if (center.Y < 0)
            {
                yData = center.Y.
                        ToString().
                        Replace("-", string.Empty).
                        ToDouble();
            }
            if (center.Z < 0)
            {
                zData = center.Z.
                        ToString().
                        Replace("-", string.Empty).
                        ToDouble();
            }

            StartEndCenter = new XYZ(xData, yData, zData);
            // Radius comes straight from the arc, so the sign handling above does not touch it.
            Radius         = arc.Radius;
        }

        public bool IntersectionWith(Line line)
        {
            return true;
        }
    }
}
