using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;


using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// ElementsProperties class to 
    /// calculate the segments properties
    /// </summary>
    public class ElementsProperties
    {
        /// <summary>
        /// Get Length property of an element
        /// </summary>
        /// <param name="connectorSet"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthSimplified(
            List<Connector> connectorSet,
            out double length,
            out Exception ex)
        {
            // The longest distance between two connectors: the main run of a tee or a cross.
            try
            {
                length = connectorSet
                    .SelectMany(a => connectorSet.Select(b => a.Origin.DistanceTo(b.Origin)))
                    .Max();
                ex = null;
                return length > 0;
            }
            catch (Exception e)
            {
                ex = e.InnerException ?? e.GetBaseException();
                length = 0;
                return false;
            }
        }

        /// <summary>
        /// Set connectors by mepModel
        /// </summary>
        /// <param name="mepModel"></param>
        /// <param name="connectors"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetConnectorsByMepModel(
            MEPModel mepModel,
            out List<Connector> connectors,
            out Exception ex)
        {
            connectors = new List<Connector>();
            ex = null;
            if (mepModel == null)
            {
                ex = new ArgumentNullException(nameof(mepModel));
                return false;
            }
            connectors = mepModel.ConnectorManager.Connectors.Cast<Connector>().ToList();
            return connectors.Count > 0;
        }

        /// <summary>
        /// Set connectors by mepCurve
        /// </summary>
        /// <param name="mepCurve"></param>
        /// <param name="connectors"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetConnectorsByMepCurve(
            MEPCurve mepCurve,
            out List<Connector> connectors,
            out Exception ex)
        {
            connectors = new List<Connector>();
            ex = null;
            if (mepCurve == null)
            {
                ex = new ArgumentNullException(nameof(mepCurve));
                return false;
            }
            connectors = mepCurve.ConnectorManager.Connectors.Cast<Connector>().ToList();
            return connectors.Count > 0;
        }

        /// <summary>
        /// Set MepModel
        /// </summary>
        /// <param name="element"></param>
        /// <param name="mepModel"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetMepModel(
            Element element,
            out MEPModel mepModel,
            out Exception ex)
        {
            mepModel = (element as FamilyInstance)?.MEPModel;
            ex = mepModel == null ? new InvalidOperationException("The element has no MEP model.") : null;
            return mepModel != null;
        }

        /// <summary>
        /// Set MepSystem
        /// </summary>
        /// <param name="mepSystem"></param>
        /// <param name="connectors"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetMepSystem(
            out MEPSystem mepSystem,
            List<Connector> connectors,
            out Exception ex)
        {
            // The system of the first connector that belongs to one.
            mepSystem = connectors?.Select(c => c.MEPSystem).FirstOrDefault(t => t != null);
            ex = mepSystem == null ? new InvalidOperationException("No connector belongs to a system.") : null;
            return mepSystem != null;
        }

        /// <summary>
        /// Set MepSystem by mepCurve
        /// </summary>
        /// <param name="mepCurve"></param>
        /// <param name="mepSystem"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetMepSystemByMepCurve(
            MEPCurve mepCurve,
            out MEPSystem mepSystem,
            out Exception ex)
        {
            mepSystem = mepCurve?.MEPSystem;
            ex = mepSystem == null ? new InvalidOperationException("The curve belongs to no system.") : null;
            return mepSystem != null;
        }

        /// <summary>
        /// Set MepCurve
        /// </summary>
        /// <param name="element"></param>
        /// <param name="mepCurve"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetMepCurve(
            Element element,
            out MEPCurve mepCurve,
            out Exception ex)
        {
            mepCurve = element as MEPCurve;
            ex = mepCurve == null ? new InvalidOperationException("The element is no MEP curve.") : null;
            return mepCurve != null;
        }

        /// <summary>
        /// Set start and end points
        /// </summary>
        /// <param name="connectors"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool SetStartEndPoint(
            List<Connector> connectors,
            out XYZ startPoint,
            out XYZ endPoint,
            out Exception ex)
        {
            // The first and the last connector; one connector gives one point twice.
            startPoint = connectors?.FirstOrDefault()?.Origin;
            endPoint = connectors?.LastOrDefault()?.Origin;
            ex = startPoint == null ? new InvalidOperationException("No connectors.") : null;
            return startPoint != null;
        }

        /// <summary>
        /// Get the length between two points
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthTwooPoints(
            XYZ startPoint,
            XYZ endPoint,
            out double length,
            out Exception ex)
        {
            // A null startPoint throws NullReferenceException, which is caught: length becomes 0
            // and false is returned. A null endPoint is passed to DistanceTo as it is.
            try
            {
                // Straight-line distance in Revit internal feet, for example (0,0,0) to (3,4,0)
                // gives 5.
                length = startPoint.DistanceTo(endPoint);
                ex = null;
                return true;
            }
            catch (Exception e)
            {
                // The inner exception is preferred; otherwise the deepest base exception is used.
                ex = e.InnerException ?? e.GetBaseException();
                length = 0;
                return false;
            }
        }

        /// <summary>
        /// Set Length cauculate by Angle and Radii value
        /// </summary>
        /// <param name="connectors"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthAngleRadii(
            List<Connector> connectors,
            out double length,
            out Exception ex)
        {
            // The arc of the bend: its angle (radians) times its radius.
            var connector = connectors?.FirstOrDefault(c => c.Angle > 0);
            length = connector == null ? 0 : connector.Angle * connector.Radius;
            ex = connector == null ? new InvalidOperationException("No connector gives a bend.") : null;
            return length > 0;
        }

        /// <summary>
        /// Set Length cauculate by element parameter value
        /// </summary>
        /// <param name="element"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthFromParameter(
            Element element,
            out double length,
            out Exception ex)
        {
            var parameter = element?.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
            length = parameter?.AsDouble() ?? 0;
            ex = parameter == null ? new InvalidOperationException("The element has no length.") : null;
            return parameter != null;
        }

        /// <summary>
        /// Get element's length from connectors, start point and end point
        /// </summary>
        /// <param name="connectors"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthAngleTwoPoints(
            List<Connector> connectors,
            XYZ startPoint,
            XYZ endPoint,
            out double length,
            out Exception ex)
        {
            // The arc through both points that turns by the connectors' angle: its chord is the
            // distance of the points, its radius chord / (2 sin(angle / 2)).
            var angle = connectors?.Select(c => c.Angle).FirstOrDefault(a => a > 0) ?? 0;
            if (!LengthTwooPoints(startPoint, endPoint, out double chord, out ex))
            {
                length = 0;
                return false;
            }
            length = angle > 0 ? chord / (2 * Math.Sin(angle / 2)) * angle : chord;
            return true;
        }

        /// <summary>
        /// Get element's length from conduits fitting
        /// (Start point & End point)
        /// </summary>
        /// <param name="connectorSet"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthConduitFitting(
            List<Connector> connectorSet,
            XYZ startPoint,
            XYZ endPoint,
            out double length,
            out Exception ex)
        {
            return IsElbow(connectorSet)
                ? LengthConduitFittingAngleTwoPoints(connectorSet, startPoint, endPoint, out length, out ex)
                : LengthConduitFittingStraight(connectorSet, out length, out ex);
        }

        /// <summary>
        /// Validate elbow conduits fitting
        /// </summary>
        /// <param name="connectorSet"></param>
        /// <returns></returns>
        private static bool IsElbow(
            List<Connector> connectorSet)
            => connectorSet != null && connectorSet.Any(c => c.Angle > 0);

        /// <summary>
        /// Set length for elbow conduits fitting
        /// </summary>
        /// <param name="connectorSet"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthConduitFittingStraight(
            List<Connector> connectorSet,
            out double length,
            out Exception ex)
        {
            return LengthSimplified(connectorSet, out length, out ex);
        }

        /// <summary>
        /// Get conduits fitting's length calculude by points
        /// </summary>
        /// <param name="connectors"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="length"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool LengthConduitFittingAngleTwoPoints(
            List<Connector> connectors,
            XYZ startPoint,
            XYZ endPoint,
            out double length,
            out Exception ex)
        {
            return LengthAngleTwoPoints(connectors, startPoint, endPoint, out length, out ex);
        }
    }
}
