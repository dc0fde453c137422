using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelDescription.StructureDescription
{
    public class SpineGenerator
    {
        /// <summary>
        /// The field is static, so one list is shared by all instances and keeps its values between
        /// commands in a session.
        /// </summary>
        public static List<int> touchingElements;

        private static readonly Guid SchemaGuid = new Guid("6a0c8d4e-2f3b-4c1d-9e57-1b8f0a3d5c21");

        /// <summary>
        /// Draws the label of the element: a line from the element to the point and, at the point,
        /// a text with a line for each layer of the element's type, grouped and linked to the
        /// element. The label it replaces is deleted first.
        /// </summary>
        public SpineGenerator(XYZ origin, Element element, Document document, View view, List<Group> allgroups, Group grToDelete)
        {
            if (grToDelete != null)
            {
                allgroups.Remove(grToDelete);
                document.Delete(grToDelete.Id);
            }
            List<CompoundStructureLayer> layers = getTouchingElementStructure(document, view, element, origin);
            DetailCurve curve = document.Create.NewDetailCurve(view, Line.CreateBound(GetTouchingPoint(element, view, origin), origin));
            string text = string.Join("\n", layers.Select(layer => GetLayerText(document, layer)));
            TextNote note = TextNote.Create(document, view.Id, origin, text, document.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType));
            Group group = document.Create.NewGroup(new List<ElementId> { curve.Id, note.Id });
            allgroups.Add(group);
            touchingElements = new List<int> { element.Id.IntegerValue };
            StoreDataInGroup(group, origin, element.Id, curve.Id, touchingElements);
        }

        /// <summary>
        /// One line of the label: the layer's thickness in millimetres and its material.
        /// </summary>
        private static string GetLayerText(Document document, CompoundStructureLayer layer)
        {
            string material = document.GetElement(layer.MaterialId)?.Name ?? "";
            return $"{Math.Round(layer.Width * 304.8)} mm {material}".Trim();
        }

        /// <summary>
        /// Where the line meets the element: the point of its location line nearest the label's
        /// point, else the centre of its box in the view.
        /// </summary>
        private static XYZ GetTouchingPoint(Element element, View view, XYZ origin)
        {
            if (element.Location is LocationCurve locationCurve)
            {
                XYZ start = locationCurve.Curve.GetEndPoint(0), end = locationCurve.Curve.GetEndPoint(1);
                XYZ direction = end - start;
                double t = Math.Max(0, Math.Min(1, (origin - start).DotProduct(direction) / direction.DotProduct(direction)));
                return start + direction * t;
            }
            BoundingBoxXYZ box = element.get_BoundingBox(view);
            return (box.Min + box.Max) / 2;
        }

        /// <summary>
        /// The element a label group describes; null for a group that is no label.
        /// </summary>
        public static ElementId GetDescribedElementId(Group group)
        {
            Entity entity = group.GetEntity(GetSchema());
            return entity.IsValid() ? entity.Get<ElementId>("ElementId", null) : null;
        }

        /// <summary>
        /// Inside this method the touchingElements parameter hides the static field of the same
        /// name.
        /// </summary>
        public static void StoreDataInGroup(Group grp, XYZ dataToStore, ElementId eID, ElementId touchingCurve, List<int> touchingElements)
        {
            Entity entity = new Entity(GetSchema());
            entity.Set("Origin", dataToStore, UnitTypeId.Feet);
            entity.Set("ElementId", eID);
            entity.Set("TouchingCurve", touchingCurve);
            entity.Set<IList<int>>("TouchingElements", touchingElements);
            grp.SetEntity(entity);
        }

        public static Autodesk.Revit.DB.ExtensibleStorage.Schema GetSchema()
        {
            return Schema.Lookup(SchemaGuid) ?? CreateSchema();
        }

        public static Autodesk.Revit.DB.ExtensibleStorage.Schema CreateSchema()
        {
            SchemaBuilder builder = new SchemaBuilder(SchemaGuid);
            builder.SetSchemaName("StructureDescription");
            builder.AddSimpleField("Origin", typeof(XYZ)).SetSpec(SpecTypeId.Length);
            builder.AddSimpleField("ElementId", typeof(ElementId));
            builder.AddSimpleField("TouchingCurve", typeof(ElementId));
            builder.AddArrayField("TouchingElements", typeof(int));
            return builder.Finish();
        }

        /// <summary>
        /// The layers of the element's type, outside first; none for a type without layers.
        /// </summary>
        public static List<CompoundStructureLayer> getTouchingElementStructure(Document document, View view, Element pElem, XYZ origin)
        {
            CompoundStructure structure = (document.GetElement(pElem.GetTypeId()) as HostObjAttributes)?.GetCompoundStructure();
            return structure?.GetLayers().ToList() ?? new List<CompoundStructureLayer>();
        }
    }
}
