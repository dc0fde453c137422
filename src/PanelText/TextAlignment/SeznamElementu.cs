#region NameSpaces
using Autodesk.Revit.DB;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    public class SeznamElementu
    {
        #region PROPs

        /// <summary>
        /// Plain data holder with no checks: doubles start at 0, Element and StartPoint at null.
        /// </summary>
        public Element Element { get; set; }

        public double DistanceFromStart { get; set; }

        public XYZ StartPoint { get; set; }

        public double Sirka { get; set; }

        public double Vyska { get; set; }

        public double Angle { get; set; }

        #endregion
    }
}
