namespace RevitTools.PanelModifyMEP.DuctRenumber
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Connector helpers of the renumber walk.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Walks from the element towards the start of its curve, through the MEP curves joined to
        /// it whose system type parameter holds the same value, and returns the last one: the
        /// first element of the run.
        /// </summary>
        public static Element GetFirstElementInSystem(Element element, ElementId systemType)
        {
            var visited = new HashSet<ElementId> { element.Id };
            Element current = element;
            XYZ point = ((LocationCurve)element.Location).Curve.GetEndPoint(0);

            while (true)
            {
                var next = GetConections(current)
                    .Where(c => c.Origin.IsAlmostEqualTo(point))
                    .SelectMany(c => c.AllRefs.Cast<Connector>())
                    .Select(c => c.Owner)
                    .FirstOrDefault(o => o is MEPCurve && !visited.Contains(o.Id) && SameSystemType(o, element, systemType));

                if (next == null)
                    return current;

                visited.Add(next.Id);
                XYZ joint = point;
                current = next;
                point = GetOppositePoint(current, joint);
            }
        }

        /// <summary>
        /// The connector a walk starts from: the first one joined to nothing, else the first one.
        /// </summary>
        public static Connector SelectConnectors(ConnectorSet connectors)
        {
            var all = connectors.Cast<Connector>().ToList();
            return all.FirstOrDefault(c => !c.IsConnected) ?? all.FirstOrDefault();
        }

        /// <summary>
        /// The end of the element's curve farther from the point.
        /// </summary>
        public static XYZ GetOppositePoint(Element element, XYZ point)
        {
            Curve curve = ((LocationCurve)element.Location).Curve;
            XYZ start = curve.GetEndPoint(0);
            XYZ end = curve.GetEndPoint(1);
            return start.DistanceTo(point) > end.DistanceTo(point) ? start : end;
        }

        /// <summary>
        /// The element's connectors that are joined to another element.
        /// </summary>
        public static List<Connector> GetConections(Element element)
        {
            return (element as MEPCurve)?.ConnectorManager.Connectors.Cast<Connector>().Where(c => c.IsConnected).ToList()
                ?? new List<Connector>();
        }

        private static bool SameSystemType(Element candidate, Element element, ElementId systemType)
        {
            var parameter = (BuiltInParameter)systemType.Value;
            return candidate.get_Parameter(parameter)?.AsElementId() == element.get_Parameter(parameter)?.AsElementId();
        }
    }
}
