using System;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.WallDimension
{
    /// <summary>
    /// Dimensions a picked wall along its line: horizontally its length and the width of each opening (door,
    /// window) it hosts, vertically its height and the height of each opening over its sill.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class WallDimensionsCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// The horizontal dimensions are drawn this far (in feet) beside the wall's line.
        /// </summary>
        private const double Offset = 1.0;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                Reference reference = UIDocument.Selection.PickObject(ObjectType.Element);
                if (!(Document.GetElement(reference.ElementId) is Wall wall))
                {
                    TaskDialog.Show(PanelDimensions.WallDimension.Name, PanelDimensions.WallDimension.Description);
                    return Result.Cancelled;
                }

                using (Transaction transaction = new Transaction(Document, "Wall Dimensions"))
                {
                    transaction.Start();
                    CreateDimensions(wall, UIDocument.ActiveView);
                    transaction.Commit();
                }
                Log.Message(MethodInfo.GetCurrentMethod());
            }
            catch (Exception e)
            {
                Log.LogException(e, MethodInfo.GetCurrentMethod());
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }

        public static void CreateDimensions(Wall wall, View view)
        {
            Curve curve = ((LocationCurve)wall.Location).Curve;
            XYZ start = curve.GetEndPoint(0);
            XYZ direction = (curve.GetEndPoint(1) - start).Normalize();
            // The offset lies square to the wall in the view's plane. For a wall along X in a plan
            // view, (0,0,1)×(1,0,0) = (0,1,0), so the line sits one foot toward +Y.
            XYZ offset = view.ViewDirection.CrossProduct(direction).Normalize() * Offset;

            // The length line runs beside the wall at the offset. The height line stands at the
            // wall's start point on its own line.
            Dimension(view, wall, wall, start + offset, curve.GetEndPoint(1) + offset);
            // The height comes from the wall's height parameter in feet. For example, a height of
            // 10 gives a line from start up to start+(0,0,10).
            Dimension(view, wall, wall, start, start + XYZ.BasisZ * wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble());

            // Every family instance in the document is scanned, and those hosted by this wall are
            // treated as openings. Unhosted instances have a null Host and are skipped.
            var openings = new FilteredElementCollector(wall.Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(instance => instance.Host?.Id == wall.Id);
            foreach (FamilyInstance opening in openings)
            {
                // Each opening needs a point location, or the cast throws.
                XYZ center = ((LocationPoint)opening.Location).Point;
                double halfWidth = GetValue(opening, BuiltInParameter.FAMILY_WIDTH_PARAM) / 2;
                // The sill height counts up from the Z of the wall's line. For example, start.Z 0
                // and sill 3 put the sill point at Z 3.
                XYZ sill = new XYZ(center.X, center.Y, start.Z + GetValue(opening, BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM));

                // The width line is centred on the opening's insertion point along the wall, at
                // the same offset as the length line. For example, a width of 3 runs from −1.5 to
                // +1.5 along the wall.
                Dimension(view, wall, opening, center - direction * halfWidth + offset, center + direction * halfWidth + offset);
                Dimension(view, wall, opening, sill, sill + XYZ.BasisZ * GetValue(opening, BuiltInParameter.FAMILY_HEIGHT_PARAM));
            }
        }

        private static void Dimension(View view, Element first, Element second, XYZ from, XYZ to)
        {
            ReferenceArray references = new ReferenceArray();
            references.Append(new Reference(first));
            references.Append(new Reference(second));
            first.Document.Create.NewDimension(view, Line.CreateBound(from, to), references);
        }

        /// <summary>
        /// The instance's value, or its type's when the instance has none.
        /// </summary>
        private static double GetValue(FamilyInstance instance, BuiltInParameter parameter)
        {
            // A value missing on both the instance and its type gives 0.
            return (instance.get_Parameter(parameter) ?? instance.Symbol?.get_Parameter(parameter))?.AsDouble() ?? 0;
        }
    }
}
