using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Finds the work openings of a plan: the family instances the plan shows, each with the four
    /// corners of its outline in plan, its area and the points the opening dialog matches.
    /// </summary>
    public static class WorkPlaneHoleArea
    {
        public static Dictionary<ElementId, FoundHole> FoundWorkPlaneHoleArea(ElementId planId, Document document)
        {
            Dictionary<ElementId, FoundHole> result = new Dictionary<ElementId, FoundHole>();
            if (document.GetElement(planId) as View == null)
            {
                return result;
            }

            foreach (FamilyInstance instance in new FilteredElementCollector(document, planId).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>())
            {
                BoundingBoxXYZ box = instance.get_BoundingBox(null);
                if (box == null)
                {
                    continue;
                }

                XYZ min = box.Min;
                XYZ max = box.Max;
                XYZ centre = new XYZ((min.X + max.X) / 2, (min.Y + max.Y) / 2, min.Z);
                result[instance.Id] = new FoundHole(instance.Id)
                {
                    Point1 = new XYZ(min.X, min.Y, min.Z),
                    Point2 = new XYZ(max.X, min.Y, min.Z),
                    Point3 = new XYZ(max.X, max.Y, min.Z),
                    Point4 = new XYZ(min.X, max.Y, min.Z),
                    Area = (max.X - min.X) * (max.Y - min.Y),
                    Element = instance,
                    Name = instance.Name,
                    ElementName = instance.Name,
                    DisplayPoint = centre,
                    LocationPoint = (instance.Location as LocationPoint)?.Point ?? centre,
                    InstanceType = instance.GetType()
                };
            }

            return result;
        }

        /// <summary>
        /// The area a parameter holds; a missing parameter holds none.
        /// </summary>
        public static double ReadHoleArea(Parameter parameter)
        {
            return parameter == null ? 0.0 : parameter.AsDouble();
        }
    }
}
