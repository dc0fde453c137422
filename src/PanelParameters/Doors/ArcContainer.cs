using System;
using Autodesk.Revit.DB;


namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Holds an arc's end points, its radius, its centre and a copy of that centre with the minus
    /// sign taken off every coordinate (the absolute values).
    /// </summary>
    public class ArcContainer
    {
        private Arc Arc;

        private XYZ Start;

        private XYZ End;

        public XYZ StartEndCenter { get; private set; }

        public XYZ Center         { get; private set; }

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
            Center     = center;

            double xData = center.X;
            double yData = center.Y;
            double zData = center.Z;

            // Each negative coordinate loses its minus sign, so (-3.5, 2, -1) is stored as
            // (3.5, 2, 1); a tiny value such as -1E-07 stays tiny.
            if (center.X < 0)
            {
                xData = Math.Abs(center.X);
            }
            if (center.Y < 0)
            {
                yData = Math.Abs(center.Y);
            }
            if (center.Z < 0)
            {
                zData = Math.Abs(center.Z);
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
