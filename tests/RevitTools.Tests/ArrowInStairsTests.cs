using System.Globalization;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using RevitTools.PanelAnnotations.ArrowInStairs;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// The arrow job's Start, SavedData and SchemaHelper name WPF's MessageBox, which Mono can't load,
    /// so the drawing is followed through the code; these tests cover what it computes with.
    /// </summary>
    public class ArrowInStairsTests
    {
        /// <summary>Two stairs, each with one straight run of clear width 4 from x to x + 10, the second run flipped.</summary>
        static (Stairs stairs, StairsRun run)[] StairsModel()
        {
            var document = Model.Document(new ViewPlan());
            var result = new (Stairs, StairsRun)[2];
            for (int i = 0; i < 2; i++)
            {
                var origin = new XYZ(20 * i, 0, 0);
                var stairs = document.AddElement(new Stairs { ClearWidth = 4, BaseElevationLine = Line.CreateBound(origin, origin + XYZ.BasisZ) });
                var run = document.AddElement(new StairsRun
                {
                    StairsRunType = StairsRunType.Straight, Flipped = i == 1, ParentStairsId = stairs.Id,
                    RunBase = origin, RunEnd = origin + new XYZ(10, 0, 0), RunBaseTangent = XYZ.BasisX, RunEndTangent = XYZ.BasisX
                });
                stairs.Runs.Add(run.Id);
                result[i] = (stairs, run);
            }
            return result;
        }

        [Fact]
        public void The_arrow_of_a_straight_run_crosses_it_from_the_side_its_flip_gives()
        {
            var model = StairsModel();

            // not flipped: the arrow line starts half the clear width to the right of the base
            var arrow = PanelAnnotations.ArrowInStairs.Service.GetListOfGeom(model[0].stairs, model[0].stairs.ClearWidth, model[0].run)[0];
            Assert.True(arrow.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, -2, 0)));
            Assert.True(arrow.GetEndPoint(1).IsAlmostEqualTo(new XYZ(10, 2, 0)));

            // flipped: the base corner stays and the other line moves instead
            var lines = PanelAnnotations.ArrowInStairs.Service.GetListOfGeom(model[1].stairs, model[1].stairs.ClearWidth, model[1].run);
            Assert.True(lines[0].GetEndPoint(0).IsAlmostEqualTo(new XYZ(20, 0, 0)));
            Assert.True(lines[0].GetEndPoint(1).IsAlmostEqualTo(new XYZ(30, 2, 0)));
            Assert.True(lines[1].GetEndPoint(0).IsAlmostEqualTo(new XYZ(20, 2, 0)));
        }

        [Fact]
        public void Label_offsets_from_the_settings_file_read_the_same_on_any_locale()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
                Assert.Equal(1.2, "1.2".ToDouble());
                Assert.Equal(0, ((string)null).ToDouble());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
