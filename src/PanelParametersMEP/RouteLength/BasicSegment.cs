/*
 * Holds one MEP element and the data read from it step by step: its model or curve, connectors,
 * system, end points and a length. Each Get method passes a field to an ElementsProperties helper
 * as an out argument, discards the helper's last output and returns whether the step succeeded.
 * Subclasses chain these steps with && in a fixed order. Connectors come from the model or curve,
 * points come from the connectors, and lengths come from the points or connectors. A failed step
 * stops the chain and leaves the later fields at their defaults.
 */
using RevitTools.Helpers;
using RevitTools.Licensing;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace RevitTools.PanelParametersMEP.RouteLength
{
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

        /// <summary>
        /// Runs once, before the type is first used. LicenseManager.Validate throws
        /// LicenseException when no valid license is granted, so no segment can be built without
        /// one.
        /// </summary>
        static BasicSegment() =>
            LicenseManager.Validate(typeof(BasicSegment));

        public BasicSegment(Element element) =>
            Element = element;
        internal bool GetMepModel() =>
            ElementsProperties.SetMepModel(Element, out MepModel, out _);

        internal bool GetConnectorsByMepModel() =>
            ElementsProperties.SetConnectorsByMepModel(MepModel, out Connectors, out _);

        internal bool GetConnectorsByMepCurve() =>
            ElementsProperties.SetConnectorsByMepCurve(MEPCurve, out Connectors, out _);

        internal bool GetMepSystem() =>
            ElementsProperties.SetMepSystem(out MEPSystem, Connectors, out _);

        internal bool GetMEPSystemByMepCurve() =>
            ElementsProperties.SetMepSystemByMepCurve(MEPCurve, out MEPSystem, out _);

        internal bool GetPoints() =>
            ElementsProperties.SetStartEndPoint(Connectors, out StartPoint, out EndPoint, out _);

        internal bool GetMEPCurve() =>
            ElementsProperties.SetMepCurve(Element, out MEPCurve, out _);

        /// <summary>
        /// The assignment both stores the helper's result in IsLength and returns it, so a chain
        /// that ends in a length step reports the same value it records.
        /// </summary>
        internal bool GetLengthConduitFitting() =>
            IsLength = ElementsProperties.LengthConduitFitting(Connectors, StartPoint, EndPoint, out Length, out _);

        internal bool GetLengthTwooPoints() =>
            IsLength = ElementsProperties.LengthTwooPoints(StartPoint, EndPoint, out Length, out _);

        internal bool GetLengthSimplified() =>
            IsLength = ElementsProperties.LengthSimplified(Connectors, out Length, out _);

        internal bool GetLengthFromParameter() =>
            IsLength = ElementsProperties.LengthFromParameter(Element, out Length, out _);

        internal bool GetLengthAngleRadii() =>
            IsLength = ElementsProperties.LengthAngleRadii(Connectors, out Length, out _);

        internal bool GetLengthAngleTwoPoints() =>
            IsLength = ElementsProperties.LengthAngleTwoPoints(Connectors, StartPoint, EndPoint, out Length, out _);
    }
}
