/*
 * Builds a one-wall plan model, runs StructureDescriptionCommand on it and checks the label text,
 * its leader line and the group that ties the label to the wall. It then changes the wall type's
 * layers and the wall's line and calls UpdaterRegistry.Changed, and checks that the same single
 * label is redrawn. A second class measures text notes the way the alignment command does before
 * it moves them.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using RevitTools.PanelDescription.StructureDescription;
using Xunit;

namespace RevitTools.Tests
{
    public class AnnotationsTests
    {
        /// <summary>A plan with a wall along X whose type has two layers.</summary>
        static (Document document, Wall wall, HostObjAttributes type) WallModel()
        {
            // Layer thicknesses are given in millimetres divided by 304.8, because the model
            // stores lengths in feet; the label prints them back as "200 mm" and "50 mm".
            var document = Model.Document(new ViewPlan());
            var concrete = document.AddElement(new Material { Name = "Concrete" });
            var insulation = document.AddElement(new Material { Name = "Insulation" });
            var type = document.AddElement(new HostObjAttributes());
            // The compound structure is set inside Model.Change, the same way the test later
            // changes it before the updater runs.
            Model.Change(document, () => type.SetCompoundStructure(new CompoundStructure(new[]
            {
                new CompoundStructureLayer(200 / 304.8, MaterialFunctionAssignment.Structure, concrete.Id),
                new CompoundStructureLayer(50 / 304.8, MaterialFunctionAssignment.Insulation, insulation.Id),
            })));
            var wall = document.AddElement(new Wall
            {
                Category = new Category(BuiltInCategory.OST_Walls, "Walls"),
                TypeId = type.Id,
                Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) }
            });
            return (document, wall, type);
        }

        static Result Describe(Document document, Wall wall, XYZ point)
        {
            var app = Model.App(document);
            // The queues answer the command's picks in order: the wall as the reference, then the
            // point the label is placed from.
            app.ActiveUIDocument.Selection.ReferencesToPick.Enqueue(new Reference(wall));
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(point);
            return Model.Run(new StructureDescriptionCommand(), app).result;
        }

        /// <summary>
        /// Single throws when there are no text notes or more than one, so each call also asserts
        /// that there is exactly one label.
        /// </summary>
        static TextNote Label(Document document) => new FilteredElementCollector(document).OfClass(typeof(TextNote)).Cast<TextNote>().Single();

        [Fact]
        public void Structure_description_labels_the_layers_and_follows_the_wall()
        {
            // UpdaterRegistry is static, so it is reset before this test builds its model and
            // registers anything through the command.
            UpdaterRegistry.Reset();
            var (document, wall, type) = WallModel();

            Assert.Equal(Result.Succeeded, Describe(document, wall, new XYZ(4, 3, 0)));
            Assert.Equal("200 mm Concrete\n50 mm Insulation", Label(document).Text);
            var line = (Line)new FilteredElementCollector(document).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Single().GeometryCurve;
            // The pick at (4, 3, 0) drops onto the wall line y = 0, so the line starts at (4, 0,
            // 0) on the wall, below the picked point.
            Assert.True(line.GetEndPoint(0).IsAlmostEqualTo(new XYZ(4, 0, 0)));
            var group = new FilteredElementCollector(document).OfClass(typeof(Group)).Cast<Group>().Single();
            // The group stores the id of the wall it describes, and GetDescribedElementId reads it
            // back from the group.
            Assert.Equal(wall.Id, SpineGenerator.GetDescribedElementId(group));

            // Labelled again when the user agrees: still one label.
            Assert.Equal(Result.Succeeded, Describe(document, wall, new XYZ(6, 3, 0)));
            Assert.Single(new FilteredElementCollector(document).OfClass(typeof(Group)));

            // The wall changes: the updater draws the label anew with the type's layers.
            Model.Change(document, () => type.SetCompoundStructure(new CompoundStructure(new[]
            {
                new CompoundStructureLayer(300 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId),
            })));
            ((LocationCurve)wall.Location).Curve = Line.CreateBound(new XYZ(0, 1, 0), new XYZ(10, 1, 0));
            // The updater is fired by hand, with no elements added and the wall as the only
            // modified element.
            UpdaterRegistry.Changed(document, new ElementId[0], new[] { wall.Id });
            // The one new layer has no material, so its line holds only the thickness: 300 mm with
            // nothing after it.
            Assert.Equal("300 mm", Label(document).Text);
            line = (Line)new FilteredElementCollector(document).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Single().GeometryCurve;
            // The new start point takes x = 6 from the second pick and y = 1 from the moved wall
            // line.
            Assert.True(line.GetEndPoint(0).IsAlmostEqualTo(new XYZ(6, 1, 0)));
        }
    }

    public class TextAlignmentTests
    {
        /// <summary>
        /// Flat boxes at z = 0: (x0, y0) is Min and (x1, y1) is Max.
        /// </summary>
        static BoundingBoxXYZ Box(double x0, double y0, double x1, double y1) => new BoundingBoxXYZ { Min = new XYZ(x0, y0, 0), Max = new XYZ(x1, y1, 0) };

        /// <summary>
        /// What the command computes before GenerateSheet.Generate lines the notes up: the reference note's
        /// start and each note's size along the view's right and up directions and its distance from that
        /// start. Generate and its generators read the dialog's choices from the dialog itself (a WPF
        /// window, which Mono can't load), so the move is followed in the code.
        /// </summary>
        [Fact]
        public void TheNotesToAlignAreMeasuredFromTheReferenceNotesStart()
        {
            var reference = new TextNote { BoundingBox = Box(0, 0, 4, 1) };
            var near = new TextNote { BoundingBox = Box(3, -3, 5, -2) };
            var far = new TextNote { BoundingBox = Box(6, -8, 9, -6) };
            // Start is run on a document that holds the three notes, and the measurements below
            // are taken after it.
            PanelText.TextAlignment.GenerateSheet.Start(Model.App(Model.Document(new ViewPlan(), reference, near, far)));

            var start = PanelText.TextAlignment.GenerateSheet.GetStartPoint(reference);
            var items = new[] { near, far }.Select(n => PanelText.TextAlignment.GenerateSheet.GetSeznamElementu(n, start)).ToList();

            Assert.True(start.IsAlmostEqualTo(XYZ.Zero));
            // Each note is measured from its Min corner to the start (0, 0). Near: width 5 − 3 =
            // 2, height −2 − (−3) = 1, distance to (3, −3) √(9 + 9) = √18. Far: width 3, height 2,
            // distance to (6, −8) √(36 + 64) = 10.
            Assert.Equal(new[] { (2.0, 1.0, System.Math.Sqrt(18)), (3.0, 2.0, 10.0) }, items.Select(i => (i.Sirka, i.Vyska, i.DistanceFromStart)));
        }
    }
}
