using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Helper;

namespace RevitTools.PanelRooms.RoomToFloor
{
    public class ConnectedProfile
    {
        //List of basic curves of raw room profile
        List<CurveData> BasicCurves;
        //List of connected curves including the data of connected curves
        List<CurveData> ConnectedCurves;

        public ConnectedProfile(List<CurveData> curves)
        {
            // The caller's list is kept as the same reference, not a copy, so later changes the
            // caller makes to it show up here.
            BasicCurves = curves;

           // Must run after BasicCurves is assigned, since joining works from the raw curves and
           // happens once, at construction.
           GetConnectedCurves();
        }

        private void GetConnectedCurves()
        {
        }

        private void GetConnections(CurveData curve)
        {
        }

        public CurveLoop GetProfile()
        {
            return null;
        }

    }

    /// <summary>
    /// Selection filter used when picking rooms.
    /// </summary>
    public class RoomFilter : ISelectionFilter
    {
        /// <summary>
        /// Allow selection of the element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool AllowElement(Element element)
        {
            return true;
        }
        /// <summary>
        /// Allow reference selection
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
