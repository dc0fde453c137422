using System;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using RevitTools.PanelDescriptionMEP.DuctDescription;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>Two ducts and two pipes between two levels, as the MEP panels' jobs find them.</summary>
    class MepModel
    {
        public static readonly Category Ducts = new Category(BuiltInCategory.OST_DuctCurves, "Ducts");
        public static readonly Category Pipes = new Category(BuiltInCategory.OST_PipeCurves, "Pipes");
        static readonly Category Levels = new Category(BuiltInCategory.OST_Levels, "Levels");

        public readonly Level Ground = new Level { Name = "00", Elevation = 0, Category = Levels };
        public readonly Level First = new Level { Name = "01", Elevation = 10, Category = Levels };
        public readonly Duct RoundDuct, RectangularDuct;
        public readonly Pipe Pipe1, Pipe2;
        public readonly Element Wall = new Element { Name = "Wall", Category = new Category(BuiltInCategory.OST_Walls, "Walls") };
        public readonly Document Document;
        public readonly UIApplication App;

        public MepModel(ViewType viewType = ViewType.FloorPlan)
        {
            // Both ducts are 10 long: the round one runs along X at (0,0,3)-(10,0,3), the
            // rectangular one along Y.
            RoundDuct = Curve(new Duct(), Ducts, new XYZ(0, 0, 3), new XYZ(10, 0, 3), ConnectorProfileType.Round);
            RectangularDuct = Curve(new Duct(), Ducts, new XYZ(0, 5, 3), new XYZ(0, 15, 3), ConnectorProfileType.Rectangular);
            // Both pipes have a wall thickness of 0.02: 0.2 - 0.18 and 0.1 - 0.08.
            Pipe1 = Pipe(0.2, 0.18);
            Pipe2 = Pipe(0.1, 0.08);
            Document = Model.Document(new ViewPlan { ViewType = viewType }, Ground, First, RoundDuct, RectangularDuct, Pipe1, Pipe2, Wall);
            App = Model.App(Document);
            // The reference level is added after the document is built, so every curve starts on
            // Ground.
            foreach (var curve in Curves)
                curve.AddParameter(new Parameter(new Definition("Reference Level", BuiltInParameter.RBS_START_LEVEL_PARAM), StorageType.ElementId, Ground.Id));
        }

        Pipe Pipe(double outer, double inner)
        {
            var pipe = Curve(new Pipe(), Pipes, new XYZ(0, 0, 1), new XYZ(0, 4, 1), ConnectorProfileType.Round);
            pipe.AddParameter(new Parameter(new Definition("Outside Diameter", BuiltInParameter.RBS_PIPE_OUTER_DIAMETER), StorageType.Double, outer));
            pipe.AddParameter(new Parameter(new Definition("Inside Diameter", BuiltInParameter.RBS_PIPE_INNER_DIAM_PARAM), StorageType.Double, inner));
            return pipe;
        }

        T Curve<T>(T curve, Category category, XYZ start, XYZ end, ConnectorProfileType shape) where T : MEPCurve
        {
            curve.Category = category;
            // The bounding box spans start to end. Its middle, (5,0) for the round duct, is where
            // the tests expect the tag.
            curve.BoundingBox = new BoundingBoxXYZ { Min = start, Max = end };
            // The connector shape decides which tag type a duct receives.
            curve.ConnectorManager.AddConnector(Domain.DomainHvac, start).Shape = shape;
            curve.ConnectorManager.AddConnector(Domain.DomainHvac, end).Shape = shape;
            return curve;
        }

        public MEPCurve[] Curves => new MEPCurve[] { RoundDuct, RectangularDuct, Pipe1, Pipe2 };

        public void Select(params Element[] elements) => App.ActiveUIDocument.Selection.SetElementIds(elements.Select(e => e.Id).ToList());

        public static ElementId LevelOf(Element element) => element.get_Parameter(BuiltInParameter.RBS_START_LEVEL_PARAM).AsElementId();
    }

    public class DuctThicknessTests
    {
        /// <summary>A shared parameter file holding one length parameter.</summary>
        static string SharedParameters(string name)
        {
            var path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(path, new[]
            {
                "*GROUP\tID\tNAME", "GROUP\t1\tReportované parametry",
                "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE",
                $"PARAM\t{Guid.NewGuid()}\t{name}\tLENGTH\t\t1\t1",
            });
            return path;
        }

        [Fact]
        public void PipesGetOuterMinusInnerDiameterInTheBoundSharedParameter()
        {
            var model = new MepModel();
            // Only a parameter named TU_TSNP in the file causes anything to be written.
            model.Document.Application.SharedParametersFilename = SharedParameters("TU_TSNP");

            var (result, _) = Model.Run(new PanelParametersMEP.DuctThickness.Command(), model.App);

            Assert.Equal(Result.Succeeded, result);
            // 0.2 - 0.18 = 0.02, compared to 9 decimal places.
            Assert.Equal(0.02, model.Pipe1.LookupParameter("TU_TSNP").AsDouble(), 9);
            Assert.Equal(0.02, model.Pipe2.LookupParameter("TU_TSNP").AsDouble(), 9);
            // Ducts are not given the thickness.
            Assert.Null(model.RoundDuct.LookupParameter("TU_TSNP"));
            // Writing the value binds the parameter once: one binding.
            Assert.Equal(1, model.Document.ParameterBindings.Size);
        }

        [Fact]
        public void WithoutTheSharedParameterNothingIsWritten()
        {
            var model = new MepModel();
            model.Document.Application.SharedParametersFilename = SharedParameters("Other");

            Model.Run(new PanelParametersMEP.DuctThickness.Command(), model.App);

            Assert.Null(model.Pipe1.LookupParameter("TU_TSNP"));
            // Without the name in the file, no binding is made either.
            Assert.Equal(0, model.Document.ParameterBindings.Size);
        }
    }

    public class LevelerTests
    {
        static PanelParametersMEP.Leveler.VM_Leveler ViewModel(MepModel model)
        {
            // The Service is static and set before the view model is made; each test repoints it
            // at its own model.
            PanelParametersMEP.Leveler.Service.UIDocument = model.App.ActiveUIDocument;
            PanelParametersMEP.Leveler.Service.Document = model.Document;
            return new PanelParametersMEP.Leveler.VM_Leveler();
        }

        [Fact]
        public void SelectedDuctsAndPipesGetTheChosenReferenceLevel()
        {
            var model = new MepModel();
            // The wall is selected too; only the curves' levels are checked.
            model.Select(model.Curves.Concat(new[] { model.Wall }).ToArray());
            var viewModel = ViewModel(model);
            // The view model starts on Ground, the level the curves already have.
            Assert.Same(model.Ground, viewModel.SelectedLevel);
            viewModel.SelectedLevel = model.First;

            PanelParametersMEP.Leveler.Service.RunMainProcess(viewModel);

            Assert.All(model.Curves, curve => Assert.Equal(model.First.Id, MepModel.LevelOf(curve)));
        }

        [Fact]
        public void WithNothingSelectedTheCurvesOfTheViewOrOfTheChosenCategoryChange()
        {
            var model = new MepModel();
            var viewModel = ViewModel(model);
            // With nothing selected, the default scope is every element in the view.
            Assert.True(viewModel.AllElementsInViewIsChecked);
            Assert.False(viewModel.OnlySelectedElementsIsChecked);
            viewModel.SelectedLevel = model.First;
            viewModel.OnlyCategoryElementsIsChecked = true;
            // Only pipes are in scope, so the ducts keep Ground.
            viewModel.SelectedCategory = MepModel.Pipes;

            PanelParametersMEP.Leveler.Service.RunMainProcess(viewModel);

            Assert.Equal(model.First.Id, MepModel.LevelOf(model.Pipe1));
            Assert.Equal(model.First.Id, MepModel.LevelOf(model.Pipe2));
            Assert.Equal(model.Ground.Id, MepModel.LevelOf(model.RoundDuct));

            viewModel.OnlyCategoryElementsIsChecked = false;
            PanelParametersMEP.Leveler.Service.RunMainProcess(viewModel);

            // With the category filter off, every curve in the view changes level.
            Assert.All(model.Curves, curve => Assert.Equal(model.First.Id, MepModel.LevelOf(curve)));
        }
    }

    public class UnitsTests
    {
        static Parameter Flow(BuiltInParameter parameter, string value) =>
            new Parameter(new Definition(parameter.ToString(), parameter), StorageType.String, value);

        [Fact]
        public void FlowTextIsTheSupplyElseTheExhaustFlowElseFamilyAndTypeAndVelocityIsReadForDucts()
        {
            var model = new MepModel();
            model.RoundDuct.AddParameter(Flow(BuiltInParameter.RBS_EXHAUST_FLOW_PARAM, "200 m3/h"));
            model.RoundDuct.AddParameter(Flow(BuiltInParameter.RBS_SUPPLY_FLOW_PARAM, "300 m3/h"));
            model.RoundDuct.AddParameter(Flow(BuiltInParameter.RBS_VELOCITY, "2 m/s"));
            model.RectangularDuct.AddParameter(Flow(BuiltInParameter.RBS_EXHAUST_FLOW_PARAM, "150 m3/h"));
            model.Pipe1.AddParameter(Flow(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM, "Pipe: Steel"));
            model.Pipe1.AddParameter(Flow(BuiltInParameter.RBS_VELOCITY, "1 m/s"));

            // Supply wins over exhaust: the round duct has both and gives 300.
            Assert.Equal("300 m3/h", PanelParametersMEP.Units.SmallClasses.GetUnitForElement(model.RoundDuct));
            // A duct with only an exhaust flow gives that flow.
            Assert.Equal("150 m3/h", PanelParametersMEP.Units.SmallClasses.GetUnitForElement(model.RectangularDuct));
            // A pipe with no flow falls back to its family and type.
            Assert.Equal("Pipe: Steel", PanelParametersMEP.Units.SmallClasses.GetUnitForElement(model.Pipe1));
            // With nothing to read, the result is an empty string rather than null.
            Assert.Equal("", PanelParametersMEP.Units.SmallClasses.GetUnitForElement(model.Pipe2));
            Assert.Equal("2 m/s", PanelParametersMEP.Units.SmallClasses.GetUnitForDuctCurvesCategory(model.RoundDuct));
            // Velocity is read only for ducts, so Pipe1 gives "" even though it has "1 m/s".
            Assert.Equal("", PanelParametersMEP.Units.SmallClasses.GetUnitForDuctCurvesCategory(model.Pipe1));
        }
    }

    public class DuctDescriptionTests
    {
        static readonly ElementId RoundTag = new ElementId(1L), RectangularTag = new ElementId(2L);

        static MepModel Selected()
        {
            var model = new MepModel();
            model.Select(model.Curves);
            // GenerateSheet is static and must be initialised with the app before it selects
            // anything.
            GenerateSheet.Initialize(model.App);
            return model;
        }

        static IndependentTag[] Tags(MepModel model) => new FilteredElementCollector(model.Document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToArray();

        [Fact]
        public void SelectedDuctsGetTheTagOfTheirProfileAtTheirMiddle()
        {
            var model = Selected();

            var selected = GenerateSheet.SelectElements();
            GenerateSheet.GenerateTags(selected, RoundTag, RectangularTag, false, false, false, false);

            // Of the four selected curves, only the two ducts are kept, in selection order.
            Assert.Equal(new Element[] { model.RoundDuct, model.RectangularDuct }, selected.Select(s => s.Ele));
            var tags = Tags(model);
            Assert.Equal(2, tags.Length);
            var round = tags.Single(t => t.GetTaggedLocalElementIds().Single() == model.RoundDuct.Id);
            Assert.Equal(RoundTag, round.GetTypeId());
            // The round duct runs along X, so its tag is horizontal at the middle: (0 + 10) / 2 =
            // 5.
            Assert.Equal((5.0, 0.0, TagOrientation.Horizontal), (round.TagHeadPosition.X, round.TagHeadPosition.Y, round.TagOrientation));
            var rectangular = tags.Single(t => t.GetTaggedLocalElementIds().Single() == model.RectangularDuct.Id);
            Assert.Equal(RectangularTag, rectangular.GetTypeId());
            // The rectangular duct runs along Y, so its tag turns vertical.
            Assert.Equal(TagOrientation.Vertical, rectangular.TagOrientation);
        }

        [Fact]
        public void EndTagsLeftAndRightGiveFourTagsWithLeadersBesideTheDuct()
        {
            var model = Selected();

            // Only the round duct is tagged, with tags at both ends and on both sides.
            GenerateSheet.GenerateTags(GenerateSheet.SelectElements().Take(1).ToList(), RoundTag, RectangularTag, true, true, true, false);

            var tags = Tags(model);
            Assert.Equal(4, tags.Length);
            Assert.All(tags, t => Assert.True(t.HasLeader));
            // The tags sit at the ends x = 0 and x = 10, each 0.5 either side of the duct's line y
            // = 0, giving four.
            Assert.Equal(new[] { (0.0, 0.5), (0.0, -0.5), (10.0, 0.5), (10.0, -0.5) },
                tags.Select(t => (Math.Round(t.TagHeadPosition.X, 9), Math.Round(t.TagHeadPosition.Y, 9))));
        }

        [Fact]
        public void DuctsTaggedAlreadyAreSkippedWhenAskedAndDuctsWithoutAChosenTypeAreLeft()
        {
            var model = Selected();
            var selected = GenerateSheet.SelectElements();
            // The first run tags only the round duct.
            GenerateSheet.GenerateTags(selected.Take(1).ToList(), RoundTag, RectangularTag, false, false, false, false);

            // The second run skips the round duct because it is already tagged. It leaves the
            // rectangular one alone because no tag type is given for it, so the total stays at
            // one.
            GenerateSheet.GenerateTags(selected, RoundTag, null, false, false, false, true);

            Assert.Single(Tags(model));
        }
    }

    public class RouteLengthTests
    {
        static System.Collections.Generic.List<Connector> Connectors(params (XYZ origin, double angle)[] connectors)
        {
            var model = new MEPModel();
            foreach (var (origin, angle) in connectors)
                model.ConnectorManager.AddConnector(Domain.DomainHvac, origin).Angle = angle;
            PanelParametersMEP.RouteLength.ElementsProperties.SetConnectorsByMepModel(model, out var list, out _);
            return list;
        }

        [Fact]
        public void SegmentsAreMeasuredAsStraightRunsBendArcsAndTeeMainRuns()
        {
            var model = new MepModel();
            Assert.True(PanelParametersMEP.RouteLength.ElementsProperties.SetConnectorsByMepCurve(model.RoundDuct, out var ductConnectors, out _));
            PanelParametersMEP.RouteLength.ElementsProperties.SetStartEndPoint(ductConnectors, out var start, out var end, out _);
            PanelParametersMEP.RouteLength.ElementsProperties.LengthTwooPoints(start, end, out var straight, out _);
            // The straight run is measured between the end points (0,0,3) and (10,0,3): 10.
            Assert.Equal(10, straight, 9);

            var elbow = Connectors((new XYZ(1, 0, 0), Math.PI / 2), (new XYZ(0, 1, 0), Math.PI / 2));
            PanelParametersMEP.RouteLength.ElementsProperties.SetStartEndPoint(elbow, out start, out end, out _);
            Assert.True(PanelParametersMEP.RouteLength.ElementsProperties.LengthConduitFitting(elbow, start, end, out var arc, out _));
            // The ends (1,0,0) and (0,1,0) with an angle of π/2 give a quarter arc of radius 1:
            // π/2 ≈ 1.5708.
            Assert.Equal(Math.PI / 2, arc, 9);

            var tee = Connectors((new XYZ(0, 0, 0), 0), (new XYZ(4, 0, 0), 0), (new XYZ(2, 1, 0), 0));
            Assert.True(PanelParametersMEP.RouteLength.ElementsProperties.LengthSimplified(tee, out var run, out _));
            // Only the main run from (0,0,0) to (4,0,0) counts, giving 4; the branch at (2,1,0) is
            // left out.
            Assert.Equal(4, run, 9);

            Assert.False(PanelParametersMEP.RouteLength.ElementsProperties.SetConnectorsByMepModel(null, out var none, out var error));
            // A null model gives an empty list, not null, together with an error.
            Assert.Empty(none);
            Assert.NotNull(error);
        }
    }

    public class MepLicenceTests
    {
        static void AssertRefused(Action action)
        {
            var refusal = Assert.Throws<TypeInitializationException>(action);
            Assert.IsType<LicenseException>(refusal.InnerException);
        }

        [Fact]
        public void UnitsRouteLengthAndTheParametersMepPanelRefuseWithoutLicence()
        {
            var model = new MepModel();

            Assert.Null(PanelParametersMEP.PanelParametersMEP.Instance);
            AssertRefused(() => new PanelParametersMEP.Units.VM_Jednotky());
            AssertRefused(() => new PanelParametersMEP.RouteLength.Command());
            AssertRefused(() => PanelParametersMEP.RouteLength.Service.Start(model.App));
            // Constructing RouteLength succeeds; the refusal comes only from GetContent.
            var routeLength = new PanelParametersMEP.RouteLength.RouteLength(model.App.ActiveUIDocument, model.Document)
            {
                IdElements = model.Curves.Select(c => c.Id).ToList()
            };
            AssertRefused(() => routeLength.GetContent());
        }
    }
}
