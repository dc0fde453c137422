/*
 * Shared Ducts helpers build straight ducts and pipes along X, each with a connector at both ends
 * and the parameters the tools read. The tests drive the splitter through its WinForms dialog,
 * which a timer fills in. They also walk a connected three-duct run with the renumbering's
 * GenerateSheet and call the insulation form's methods and grid directly. The licence tests expect
 * a type's static initialiser to fail with a LicenseException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using RevitTools.PanelModifyMEP.DuctRenumber;
using RevitTools.PanelModifyMEP.DuctSplitter;
using Xunit;

namespace RevitTools.Tests
{
    static class Ducts
    {
        /// <summary>
        /// Every curve is 1 ft wide, 0.5 ft high and 1 ft in diameter and lies at height 0. Its two
        /// connectors share the given shape and are added at x0 and then x1.
        /// </summary>
        public static T Curve<T>(double x0, double x1, double y = 0, ConnectorProfileType shape = ConnectorProfileType.Rectangular) where T : MEPCurve, new()
        {
            var curve = new T { Width = 1, Height = 0.5, Diameter = 1, Category = new Category(BuiltInCategory.OST_DuctCurves, "Ducts") };
            curve.Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(x0, y, 0), new XYZ(x1, y, 0)) };
            foreach (var x in new[] { x0, x1 })
                curve.ConnectorManager.AddConnector(Domain.DomainHvac, new XYZ(x, y, 0)).Shape = shape;
            // Rybka_odbocky starts at 0, so the splitter leaves no gap between pieces unless a
            // test sets it, as the first splitter test does with 0.5. Mark starts empty, and the
            // renumbering tests compare against that.
            curve.AddParameter(new Parameter(new Definition("Rybka_odbocky"), StorageType.Double, 0.0));
            curve.AddParameter(new Parameter(new Definition("Mark", BuiltInParameter.ALL_MODEL_MARK), StorageType.String, ""));
            return curve;
        }

        /// <summary>
        /// Index 0 is the connector added first (at x0) and index 1 the one at x1, going by the
        /// order the connector manager lists them.
        /// </summary>
        public static Connector End(MEPCurve curve, int index) => curve.ConnectorManager.Connectors.Cast<Connector>().ElementAt(index);

        public static (double, double) Span(Element element)
        {
            var curve = ((LocationCurve)element.Location).Curve;
            // Rounding to 6 places removes floating-point noise from splitting, so the spans
            // compare exactly with literals such as (4.5, 8.5).
            return (Math.Round(curve.GetEndPoint(0).X, 6), Math.Round(curve.GetEndPoint(1).X, 6));
        }

        /// <summary>
        /// Curves are grouped by the exact Y of their start point. Sorting by the smaller end keeps
        /// the order the same even when a piece runs from high X to low X.
        /// </summary>
        public static List<(double, double)> Spans<T>(Document document, double y) where T : MEPCurve =>
            new FilteredElementCollector(document).OfClass(typeof(T)).Where(e => ((LocationCurve)e.Location).Curve.GetEndPoint(0).Y == y)
                .Select(Span).OrderBy(s => Math.Min(s.Item1, s.Item2)).ToList();

        /// <summary>Runs the splitter command; once its dialog is open the lengths are typed in and Split is clicked.</summary>
        public static Result Split(UIApplication app, string rect, string round, string pipe, bool fromStart)
        {
            // A WinForms timer ticks on the message loop, so it can reach the dialog while the
            // command is waiting on it. It polls every 50 ms until the form is open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<DuctSplitterForm>().FirstOrDefault();
                if (form == null) return;
                // Stopping first keeps the timer from ticking again on a form that is about to
                // close.
                timer.Stop();
                form.txtRectDelka.Text = rect;
                form.txtRoundDelka.Text = round;
                form.txtPipeDelka.Text = pipe;
                ((RadioButton)form.Controls.Find(fromStart ? "rbut_start" : "rbut_konec", true)[0]).Checked = true;
                ((Button)form.Controls.Find("btnGenerate", true)[0]).PerformClick();
                // Closing the form ends the dialog, so the command can return its result to Split.
                form.Close();
            };
            timer.Start();
            // The command runs on this thread, and the timer fills in its dialog while it runs.
            return Model.Run(new PanelModifyMEP.DuctSplitter.Command(), app).result;
        }
    }

    public class DuctSplitterTests
    {
        [Fact]
        public void SplitsSelectedDuctsAndPipesIntoPiecesOfTheirLengthWithJunctionGaps()
        {
            var rect = Ducts.Curve<Duct>(0, 10);
            var round = Ducts.Curve<Duct>(0, 6, y: 5, shape: ConnectorProfileType.Round);
            var pipe = Ducts.Curve<Pipe>(0, 6, y: 10, shape: ConnectorProfileType.Round);
            var neighbour = Ducts.Curve<Duct>(10, 12);
            var document = Model.Document(new View3D { ViewType = ViewType.ThreeD }, rect, round, pipe, neighbour);
            Model.Change(document, () =>
            {
                // A gap of 0.5 ft at junctions on the rectangular duct only; the round duct and
                // the pipe keep 0.
                rect.LookupParameter("Rybka_odbocky").Set(0.5);
                // The rectangular duct's end at x = 10 is joined to the neighbour, so the test can
                // check that this link moves to the last piece.
                Ducts.End(rect, 1).ConnectTo(Ducts.End(neighbour, 0));
            });
            var app = Model.App(document);
            // The neighbour is left out of the selection, so it is not split.
            app.ActiveUIDocument.Selection.SetElementIds(new[] { rect.Id, round.Id, pipe.Id });

            // 4 ft pieces of rectangular ducts, 3 ft of round ducts, 2 ft of pipes.
            Assert.Equal(Result.Succeeded, Ducts.Split(app, "1219.2", "914.4", "609.6", fromStart: true));

            // 1219.2 mm is 4 ft. Worked: 0–4, then the 0.5 gap, 4.5–8.5, another gap, then 9–10
            // for what is left. The filter drops the neighbour (10, 12).
            Assert.Equal(new[] { (0.0, 4.0), (4.5, 8.5), (9.0, 10.0) }, Ducts.Spans<Duct>(document, 0).Where(s => s.Item1 < 10));
            // 914.4 mm is 3 ft, so the 6 ft round duct splits into two equal pieces with no gap.
            Assert.Equal(new[] { (0.0, 3.0), (3.0, 6.0) }, Ducts.Spans<Duct>(document, 5));
            // 609.6 mm is 2 ft, so the 6 ft pipe gives three pieces.
            Assert.Equal(new[] { (0.0, 2.0), (2.0, 4.0), (4.0, 6.0) }, Ducts.Spans<Pipe>(document, 10));
            // The original element is kept and shortened to the first piece.
            Assert.Equal((0.0, 4.0), Ducts.Span(rect));
            var owner = Ducts.End(neighbour, 0).AllRefs.Cast<Connector>().Single().Owner;
            // The neighbour's only link now belongs to the last piece (9, 10), and the original
            // duct's far end is left unconnected.
            Assert.Equal((9.0, 10.0), Ducts.Span(owner));
            Assert.False(Ducts.End(rect, 1).IsConnected);
        }

        [Fact]
        public void FromEndLaysPiecesFromTheEndAndLeavesShortCurvesWhole()
        {
            var duct = Ducts.Curve<Duct>(0, 10);
            var shortDuct = Ducts.Curve<Duct>(0, 3, y: 5);
            var document = Model.Document(new View3D { ViewType = ViewType.ThreeD }, duct, shortDuct);
            var app = Model.App(document);
            app.ActiveUIDocument.Selection.SetElementIds(new[] { duct.Id, shortDuct.Id });

            // Only rectangular ducts are selected, so the round and pipe lengths ("100") are never
            // used.
            Ducts.Split(app, "1219.2", "100", "100", fromStart: false);

            // Laid from x = 10 backward: 6–10, then 2–6, and 0–2 is what is left. There is no gap
            // because Rybka_odbocky is 0.
            Assert.Equal(new[] { (0.0, 2.0), (2.0, 6.0), (6.0, 10.0) }, Ducts.Spans<Duct>(document, 0));
            // From the end, the original element keeps the piece at the end of the curve.
            Assert.Equal((6.0, 10.0), Ducts.Span(duct));
            // The 3 ft duct is shorter than one 4 ft piece, so it is left whole.
            Assert.Equal(new[] { (0.0, 3.0) }, Ducts.Spans<Duct>(document, 5));
        }

        [Fact]
        public void LicensedPartsAreRefusedWithoutALicence()
        {
            // The newer splitter's helpers, the duct annotation command and the fittings window's texts.
            foreach (Action part in new Action[] { () => new Joins(), () => new PanelDucts.DuctAnnotation.Command(), () => _ = PanelDucts.DeleteFittings.Localization.DeleteFittingTitle })
            {
                // The licence check runs in a static initialiser, so it surfaces as a
                // TypeInitializationException that wraps the LicenseException.
                var exception = Assert.Throws<TypeInitializationException>(part);
                Assert.IsType<System.ComponentModel.LicenseException>(exception.InnerException);
            }
        }
    }
}

namespace RevitTools.Tests
{
    public class DuctRenumberTests
    {
        static (Document, UIApplication, Duct[]) Run3D(ViewType viewType, bool reversed = false)
        {
            // When the middle duct is reversed it is built from 20 to 10, so its connector 1 sits
            // at x = 10 and its connector 0 at x = 20.
            var run = new[] { Ducts.Curve<Duct>(0, 10), reversed ? Ducts.Curve<Duct>(20, 10) : Ducts.Curve<Duct>(10, 20), Ducts.Curve<Duct>(20, 30) };
            var document = Model.Document(new View3D { ViewType = viewType }, run);
            // m picks the middle connector at x = 10: index 0 normally and 1 when reversed. 1 − m
            // is then the one at x = 20.
            var m = reversed ? 1 : 0;
            Model.Change(document, () =>
            {
                Ducts.End(run[0], 1).ConnectTo(Ducts.End(run[1], m));
                Ducts.End(run[1], 1 - m).ConnectTo(Ducts.End(run[2], 0));
            });
            var app = Model.App(document);
            // ExternalEvent.Application is static, so each Run3D call replaces it with the app of
            // its own model.
            ExternalEvent.Application = app;
            app.ActiveUIDocument.Selection.SetElementIds(new[] { run[1].Id });
            return (document, app, run);
        }

        [Theory]
        [InlineData(false, "123")]
        [InlineData(true, "321")]
        public void WalksTheRunFromThePickedDuctAndWritesIncreasingMarks(bool middleReversed, string marks)
        {
            var (_, app, run) = Run3D(ViewType.ThreeD, middleReversed);
            // The middle duct is queued again as the answer to the second pick.
            app.ActiveUIDocument.Selection.ElementsToPick.Add(run[1].Id);

            // A reversed duct once sent the walk back and forth for ever; it is walked from the run's other end.
            Assert.True(System.Threading.Tasks.Task.Run(() => GenerateSheet.Start(app)).Wait(10000));
            // The marks are written only when this request is made after Start.
            GenerateSheet.MakeRequest(RequestId.RenumberOKSelected);

            // Marks are read in run order. With the middle duct reversed they come out "321", so
            // numbering begins at run[2].
            Assert.Equal(marks, string.Concat(run.Select(d => d.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString())));
        }

        [Fact]
        public void FinishingTheSecondPickWithNothingMarksNothing()
        {
            var (_, app, run) = Run3D(ViewType.ThreeD);
            app.ActiveUIDocument.Selection.FinishesWithNothing = true;
            // SelectedElements is static, so it is cleared here so that a selection from an
            // earlier test can't be marked.
            GenerateSheet.SelectedElements = new List<ElementId>();

            GenerateSheet.Start(app);

            Assert.All(run, d => Assert.Equal("", d.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }

        [Fact]
        public void OutsideA3DViewNothingIsWalkedOrMarked()
        {
            var (_, app, run) = Run3D(ViewType.FloorPlan);

            // Model.Run captures what the action writes, and the refusal shows up there as a
            // TaskDialog message.
            var output = Model.Run(new NoCommand(() => GenerateSheet.Start(app)), app).output;

            Assert.Contains("TaskDialogMessage", output);
            Assert.All(run, d => Assert.Equal("", d.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }

        [Fact]
        public void CommandIsRefusedWithoutALicence()
        {
            var (_, app, run) = Run3D(ViewType.ThreeD);

            // Without a licence the command returns Failed before it marks anything.
            Assert.Equal(Result.Failed, Model.Run(new DuctRenumberCommand(), app).result);
            Assert.All(run, d => Assert.Equal("", d.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }

        /// <summary>Runs an action as a command, so that what it writes is captured.</summary>
        class NoCommand : IExternalCommand
        {
            readonly Action action;
            public NoCommand(Action action) { this.action = action; }
            public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) { action(); return Result.Succeeded; }
        }
    }

    public class DuctInsulationTests
    {
        [Fact]
        public void AddsInsulationToDuctsAndPipesAndRemovesIt()
        {
            var duct = Ducts.Curve<Duct>(0, 10);
            var pipe = Ducts.Curve<Pipe>(0, 10, y: 5);
            var type = new InsulationLiningType { Name = "Wool" };
            var view = new View3D { ViewType = ViewType.ThreeD };
            var document = Model.Document(view, duct, pipe, type);
            var form = new PanelDucts.DuctInsulation.DuctTypesForm { document = document };
            var ductLook = new OverrideGraphicSettings();
            // The duct's type is named Round and added after the document is built.
            duct.TypeId = document.AddElement(new DuctType { Name = "Round" }).Id;

            Model.Change(document, () =>
            {
                view.SetElementOverrides(duct.Id, ductLook);
                // 25 / 304.8 ft is a 25 mm duct insulation. The pipe is asked for 0 and ends up
                // with 13 mm.
                form.createDuctInsulation(duct.Id, type.Id, 25 / 304.8);
                form.createPipeInsulation(pipe.Id, type.Id, 0);
            });
            var insulations = new FilteredElementCollector(document).OfClass(typeof(InsulationLiningBase)).Cast<InsulationLiningBase>().ToList();
            Assert.Equal(25.0, ((DuctInsulation)insulations.Single(i => i.HostElementId == duct.Id)).Thickness * 304.8, 6);
            Assert.Equal(13.0, ((PipeInsulation)insulations.Single(i => i.HostElementId == pipe.Id)).Thickness * 304.8, 6);
            // The insulation gets the very same override object that was set on its duct, not an
            // equal copy.
            Assert.Same(ductLook, view.GetElementOverrides(insulations.Single(i => i.HostElementId == duct.Id).Id));

            // Removing insulation from the duct leaves the pipe's insulation in place.
            Model.Change(document, () => form.removeInsulation(duct.Id));

            Assert.Empty(InsulationLiningBase.GetInsulationIds(document, duct.Id));
            Assert.Single(InsulationLiningBase.GetInsulationIds(document, pipe.Id));
        }

        [Fact]
        public void LoadListsTheSelectedDuctsOfADuctSystemWithTheirInsulationToChoose()
        {
            var type = new InsulationLiningType { Name = "Wool" };
            var system = new MechanicalSystem { SystemType = DuctSystemType.SupplyAir };
            var duct = Ducts.Curve<Duct>(0, 10);
            duct.MEPSystem = system;
            var document = Model.Document(new View3D { ViewType = ViewType.ThreeD }, system, duct, type);
            duct.RequiredInsulationTypeId = type.Id;
            // selectionforGrid is static; it is cleared and given the one duct, which the form
            // lists when Load is clicked.
            Helper.Events.RevitEvents.selectionforGrid.Clear();
            Helper.Events.RevitEvents.selectionforGrid.Add(duct);

            using (var form = new PanelDucts.DuctInsulation.DuctTypesForm { document = document })
            {
                form.initForm();
                // PerformClick raises Click only on a button that can be selected, and that needs
                // the form to be shown.
                form.Show();
                ((ComboBox)form.Controls.Find("cb_System", true)[0]).SelectedItem = Helper.Selection.SelectDuctsById.DucSystemName;
                ((Button)form.Controls.Find("btn_Load", true)[0]).PerformClick();

                var grid = (DataGridView)form.Controls.Find("dg_View", true)[0];
                var row = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(duct.Id.IntegerValue, row.Cells["ID"].Value);
                Assert.Equal("Wool", row.Cells["Izolace"].Value);
                // The thickness column shows 13.0 (mm), which the form uses for the required
                // insulation type.
                Assert.Equal(13.0, row.Cells["Tloustka"].Value);
                // The Izolace column offers only the one insulation type in the document.
                Assert.Equal(new object[] { "Wool" }, ((DataGridViewComboBoxColumn)grid.Columns["Izolace"]).Items.Cast<object>());
            }
        }
    }
}
