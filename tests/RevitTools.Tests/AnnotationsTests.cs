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
            var document = Model.Document(new ViewPlan());
            var concrete = document.AddElement(new Material { Name = "Concrete" });
            var insulation = document.AddElement(new Material { Name = "Insulation" });
            var type = document.AddElement(new HostObjAttributes());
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
            app.ActiveUIDocument.Selection.ReferencesToPick.Enqueue(new Reference(wall));
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(point);
            return Model.Run(new StructureDescriptionCommand(), app).result;
        }

        static TextNote Label(Document document) => new FilteredElementCollector(document).OfClass(typeof(TextNote)).Cast<TextNote>().Single();

        [Fact]
        public void Structure_description_labels_the_layers_and_follows_the_wall()
        {
            UpdaterRegistry.Reset();
            var (document, wall, type) = WallModel();

            Assert.Equal(Result.Succeeded, Describe(document, wall, new XYZ(4, 3, 0)));
            Assert.Equal("200 mm Concrete\n50 mm Insulation", Label(document).Text);
            var line = (Line)new FilteredElementCollector(document).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Single().GeometryCurve;
            Assert.True(line.GetEndPoint(0).IsAlmostEqualTo(new XYZ(4, 0, 0)));
            var group = new FilteredElementCollector(document).OfClass(typeof(Group)).Cast<Group>().Single();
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
            UpdaterRegistry.Changed(document, new ElementId[0], new[] { wall.Id });
            Assert.Equal("300 mm", Label(document).Text);
            line = (Line)new FilteredElementCollector(document).OfClass(typeof(DetailCurve)).Cast<DetailCurve>().Single().GeometryCurve;
            Assert.True(line.GetEndPoint(0).IsAlmostEqualTo(new XYZ(6, 1, 0)));
        }
    }
}
