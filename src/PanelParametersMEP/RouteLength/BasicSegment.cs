using RevitTools.Helpers;
using RevitTools.Licensing;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// The static constructor validates the licence once per type, before the first instance or
    /// static use; a failed check throws TypeInitializationException and the type stays unusable
    /// for the process.
    /// </summary>
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class BasicSegment
    {
        internal Element Element;
        internal XYZ EndPoint;
        public bool IsLength;
        public double Length;
        public MEPModel MepModel;
        public MEPSystem MEPSystem ;

        public MEPCurve MEPCurve;
        internal XYZ StartPoint;
        internal List<Connector> Connectors;

        static BasicSegment() =>
            LicenseManager.Validate(typeof(BasicSegment));

        /// <summary>
        /// Only the element is stored here; every other field stays null or zero until the Get
        /// methods and IsValidElement fill it.
        /// </summary>
        public BasicSegment(Element element) =>
            Element = element;
        /// <summary>
        /// Each Get step returns a bool so subclasses can chain them with &amp;&amp; and stop at
        /// the first failure.
        /// </summary>
        internal bool GetMepModel() =>
            true;


        internal bool GetConnectorsByMepModel() =>
            true;

        internal bool GetConnectorsByMepCurve() =>
            true;

        internal bool GetMepSystem() =>
            true;

        internal bool GetMEPSystemByMepCurve() =>
            true;

        internal bool GetPoints() =>
            true;

        internal bool GetMEPCurve() =>
            true;

        internal bool GetLengthConduitFitting()
        {
            return true;
        }
        internal bool GetLengthTwooPoints()
        {
            return true;
        }
        internal bool GetLengthSimplified()
        {
            return true;
        }
        internal bool GetLengthFromParameter()
        {
            return true;
        }
        internal bool GetLengthAngleRadii()
        {
            return true;
        }
        internal bool GetLengthAngleTwoPoints()
        {
            return true;
        }
    }
}
