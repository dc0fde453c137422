using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;

using RevitTools.Utils.Unit;

using System;
using System.Collections.Generic;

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
            // The catch can never run because nothing in the try throws. Length is always 0 with a
            // "not defined" exception.
            try
            {
                length = 0;
                ex = new InvalidOperationException("not defined");
                return false;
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
            // Always returns an empty list and false, whatever model is given.
            connectors = new List<Connector>();
            ex = new Exception("not defined");
            return false;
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
            // Always an empty list and false.
            connectors = new List<Connector>();
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always a null model and false.
            mepModel = default(MEPModel);
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Connectors are ignored; the system is always null.
            mepSystem = default(MEPSystem);
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always null and false, so a curve found upstream still yields no system.
            mepSystem = null;
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always false, so callers always take the connector-list branch.
            mepCurve = default(MEPCurve);
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Both points are always null.
            startPoint = default(XYZ);
            endPoint = default(XYZ);
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always 0 and false.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always 0 and false; the element is not read.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always 0 and false.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always 0 and false.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
        }

        /// <summary>
        /// Validate elbow conduits fitting
        /// </summary>
        /// <param name="connectorSet"></param>
        /// <returns></returns>
        private static bool IsElbow(
            List<Connector> connectorSet)
            => false;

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
            // Always 0 and false.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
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
            // Always 0 and false.
            length = 0;
            ex = new InvalidOperationException("not defined");
            return false;
        }
    }
}
