using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// An object which holds our measurements results as a shared data format.
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class MeasurementResult
    {
        #region Field(s)

        /// <summary>
        /// Both points are in millimetres, as Measurement converts them before storing. A new
        /// instance leaves them null, and the derived properties throw until they are set.
        /// </summary>
        public XYZ ResultStart;
        public XYZ ResultEnd;

        #endregion Field(s)

        #region Property(ies)

        public XYZ StartPoint => ResultStart;
        public XYZ EndPoint => ResultEnd;
        /// <summary>
        /// Each delta is end minus start, so its sign shows the direction along that axis.
        /// </summary>
        public double DeltaX => EndPoint.X - StartPoint.X;
        public double DeltaY => EndPoint.Y - StartPoint.Y;
        public double DeltaZ => EndPoint.Z - StartPoint.Z;
        public double Distance => GetDistance();

        #endregion Property(ies)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MeasurementResult()
        {
            LicenseManager.Validate(typeof(MeasurementResult));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeasurementResult()
        {
        }

        #endregion Constructor(s)

        #region Function(s)

        /// <summary>
        /// This is the straight-line distance between the points. For example, deltas of 300, 400
        /// and 0 give 500.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetDistance()
        {
            return Math.Sqrt(
                Math.Pow(DeltaX, 2) +
                Math.Pow(DeltaY, 2) +
                Math.Pow(DeltaZ, 2));
        }

        #endregion Function(s)
    }
}
