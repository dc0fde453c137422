using System.IO;
using System.Linq;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitTools.PanelDimensions.DimensionTextMover;
using RevitTools.PanelSheets.SheetFormats;
using MoverProperties = RevitTools.PanelDimensions.DimensionTextMover.Properties;
using Xunit;

namespace RevitTools.Tests
{
    public class DimensionsTests
    {
        static Parameter Length(BuiltInParameter parameter, double value) => new Parameter(new Definition(parameter.ToString(), parameter), StorageType.Double, value);

        /// <summary>
        /// The picks come back in the order given, one element per pick, in a plan view looking
        /// down Z.
        /// </summary>
        static (Document, UIApplication) Picked(params Element[] elements)
        {
            var document = Model.Document(new View { ViewDirection = XYZ.BasisZ }, elements);
            var app = Model.App(document);
            foreach (var element in elements)
                app.ActiveUIDocument.Selection.ReferencesToPick.Enqueue(new Reference(element));
            return (document, app);
        }

        static Dimension[] Dimensions(Document document) => new FilteredElementCollector(document).OfClass(typeof(Dimension)).Cast<Dimension>().ToArray();

        [Fact]
        public void ContinousLineJoinsEachPickToThePreviousOneUntilEsc()
        {
            // Picks at x = 0, 3 and 5 give a chain of two dimensions, 3 and 2, the second starting
            // at the second pick.
            var first = new FamilyInstance { Location = new LocationPoint(new XYZ(0, 0, 0)) };
            var second = new FamilyInstance { Location = new LocationPoint(new XYZ(3, 0, 0)) };
            var third = new Duct { Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(5, -1, 0), new XYZ(5, 1, 0)) } };
            var (document, app) = Picked(first, second, third);

            var (result, _) = Model.Run(new PanelDimensions.LineDimension.DimensionLineCommand(), app);

            Assert.Equal(Result.Succeeded, result);
            var dimensions = Dimensions(document);
            Assert.Equal(new double?[] { 3, 2 }, dimensions.Select(d => d.Value));
            Assert.Equal(new[] { second.Id, third.Id }, dimensions.Select(d => d.References.get_Item(1).ElementId));
            Assert.Equal(second.Id, dimensions[1].References.get_Item(0).ElementId);
        }

        [Fact]
        public void DuctSectionGetsItsDiameterAndItsInsulation()
        {
            var duct = new Duct { Diameter = 0.5, Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) } };
            var bare = new Duct { Width = 0.8, Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 5, 0), new XYZ(10, 5, 0)) } };
            var (document, app) = Picked(duct, bare);
            // Only the round duct is insulated, 0.1 thick; the rectangular one gets its width
            // alone.
            Model.Change(document, () => DuctInsulation.Create(document, duct.Id, document.AddElement(new InsulationLiningType()).Id, 0.1));

            // Each run takes one pick: the first takes the insulated duct (diameter, then
            // insulation), the second the bare one.
            Model.Run(new PanelDimensions.DuctDimension.DuctDimensionsCommand(), app);
            Model.Run(new PanelDimensions.DuctDimension.DuctDimensionsCommand(), app);

            var dimensions = Dimensions(document);
            Assert.Equal(new[] { 0.5, 0.1, 0.8 }, dimensions.Select(d => System.Math.Round(d.Value.Value, 6)));
            // The section crosses the duct at its middle, square to it.
            Assert.Equal((5.0, -0.25), (dimensions[0].Curve.GetEndPoint(0).X, dimensions[0].Curve.GetEndPoint(0).Y));
        }

        [Fact]
        public void PickOfAnotherElementIsRefused()
        {
            var wall = new Wall { Location = new LocationCurve { Curve = Line.CreateBound(XYZ.Zero, XYZ.BasisX) } };
            var (document, app) = Picked(wall);

            var (result, output) = Model.Run(new PanelDimensions.DuctDimension.DuctDimensionsCommand(), app);

            Assert.Equal(Result.Cancelled, result);
            Assert.Contains("Click on a duct.", output);
            Assert.Empty(Dimensions(document));
        }

        [Fact]
        public void WallGetsItsLengthHeightAndEachOpening()
        {
            var wall = new Wall { Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)) } };
            wall.AddParameter(Length(BuiltInParameter.WALL_USER_HEIGHT_PARAM, 9.0));
            var symbol = new FamilySymbol();
            symbol.AddParameter(Length(BuiltInParameter.FAMILY_WIDTH_PARAM, 3.0));
            symbol.AddParameter(Length(BuiltInParameter.FAMILY_HEIGHT_PARAM, 4.0));
            var window = new FamilyInstance { Symbol = symbol, Host = wall, Location = new LocationPoint(new XYZ(4, 0, 0)) };
            window.AddParameter(Length(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, 2.5));
            // This instance is not hosted by the wall, so it gets no dimension even though it
            // shares the symbol.
            var other = new FamilyInstance { Symbol = symbol, Location = new LocationPoint(new XYZ(20, 0, 0)) };
            var (document, app) = Picked(wall, symbol, window, other);
            // Picked queued all four elements, but only the wall is to be picked.
            app.ActiveUIDocument.Selection.ReferencesToPick.Clear();
            app.ActiveUIDocument.Selection.ReferencesToPick.Enqueue(new Reference(wall));

            var (result, _) = Model.Run(new PanelDimensions.WallDimension.WallDimensionsCommand(), app);

            Assert.Equal(Result.Succeeded, result);
            var dimensions = Dimensions(document);
            Assert.Equal(new double?[] { 10, 9, 3, 4 }, dimensions.Select(d => d.Value));
            // The window is centred at x = 4 and is 3 wide, so its width dimension starts at 4 -
            // 1.5 = 2.5. The height dimension stands at x = 4 and starts at the 2.5 sill.
            Assert.Equal((2.5, 0.0, 2.5), (dimensions[2].Curve.GetEndPoint(0).X, dimensions[3].Curve.GetEndPoint(0).X - 4, dimensions[3].Curve.GetEndPoint(0).Z));
        }

        static (Document, Dimension, Dimension) TwoDimensions()
        {
            var document = Model.Document(new View { ViewDirection = XYZ.BasisZ });
            Dimension plain = null, chain = null;
            Model.Change(document, () =>
            {
                var references = new ReferenceArray();
                references.Append(new Reference(document.ActiveView));
                references.Append(new Reference(document.ActiveView));
                plain = document.Create.NewDimension(document.ActiveView, Line.CreateBound(XYZ.Zero, new XYZ(4, 0, 0)), references);
                references.Append(new Reference(document.ActiveView));
                // Three references give two segments from y = 2 to 8. Their texts at 3.5 and 6.5
                // put the break at 5.
                chain = document.Create.NewDimension(document.ActiveView, Line.CreateBound(new XYZ(0, 2, 0), new XYZ(0, 8, 0)), references);
            });
            return (document, plain, chain);
        }

        [Fact]
        public void TextMoverMovesTextsOutsideOrOntoTheLineAndResets()
        {
            var (document, plain, chain) = TwoDimensions();
            // LeaderValue is in centimetres: 20 cm is 20 / 30.48, about 0.656 ft.
            var outside = new MoverProperties { LeaderValue = 20, MoveOutsideDimension = true, WithReference = true };

            Model.Change(document, () => DimensionContainer.Analyze(plain, outside));

            // Past the line's end (4 ft), by 20 cm of leader.
            Assert.Equal(4 + 20 / 30.48, plain.TextPosition.X, 6);
            // Moving one text outside with a reference draws four detail lines.
            Assert.Equal(4, new FilteredElementCollector(document).OfClass(typeof(DetailLine)).Count());

            var container = new DimensionContainer(chain);
            // MoveOnDimension puts each segment's text back at its middle.
            Model.Change(document, () => container.AnalyzeAndRepair(new MoverProperties { MoveOnDimension = true }));
            Assert.Equal(new[] { 3.5, 6.5 }, chain.Segments.Select(s => s.TextPosition.Y));

            Model.Change(document, () => container.AnalyzeAndRepair(outside));
            // Each text sits past its own segment's end, 5 or 8, by the leader, so the comparison
            // needs a tolerance.
            Assert.Equal(new[] { 5 + 20 / 30.48, 8 + 20 / 30.48 }, chain.Segments.Select(s => s.TextPosition.Y), new RoundedComparer());
            // There are four lines per moved text: four for the plain dimension and eight for the
            // chain's two segments.
            Assert.Equal(12, new FilteredElementCollector(document).OfClass(typeof(DetailLine)).Count());

            Model.Change(document, () => container.Reset());
            Assert.Equal(new[] { 3.5, 6.5 }, chain.Segments.Select(s => s.TextPosition.Y));
            // Reset removes only this container's lines; the plain dimension keeps its four.
            Assert.Equal(4, new FilteredElementCollector(document).OfClass(typeof(DetailLine)).Count());
        }

        /// <summary>
        /// This is a tolerance comparer. GetHashCode returns one value for all, so close values are
        /// never split into different buckets before Equals is asked.
        /// </summary>
        class RoundedComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-6;
            public int GetHashCode(double value) => 0;
        }

        [Fact]
        public void TextMoverDialogStaysDisabledWithoutLicence()
        {
            Assert.False((bool)App.DimensionTextMoverLicenceManager.CheckLicence());
        }
    }

    public class SheetFormatsTests : System.IDisposable
    {
        /// <summary>
        /// The settings file is a shared static setting, so each test points it at its own temp
        /// file and puts the old one back.
        /// </summary>
        readonly string file = Path.GetTempFileName(), saved = RevitTools.Properties.Settings.Default.SettingsFile;

        public SheetFormatsTests() { RevitTools.Properties.Settings.Default.SettingsFile = file; }

        public void Dispose()
        {
            RevitTools.Properties.Settings.Default.SettingsFile = saved;
            File.Delete(file);
        }

        static Parameter Text(string name, string value = "") => new Parameter(new Definition(name), StorageType.String, value);
        /// <summary>
        /// Sizes are stored in feet: millimetres / 304.8. 420 by 297 is an A3 sheet.
        /// </summary>
        static Parameter Size(BuiltInParameter parameter, double millimetres) => new Parameter(new Definition(parameter.ToString(), parameter), StorageType.Double, millimetres / 304.8);

        /// <summary>A model whose settings entry names its "Format" parameter: a sheet with an A3 title block and a sheet without one.</summary>
        (Document, ViewSheet, ViewSheet, FamilyInstance) Model(bool stamped = true)
        {
            var format = new ParameterElement(new Definition("Format"));
            var sheet = new ViewSheet();
            sheet.AddParameter(Text("Format"));
            var bare = new ViewSheet();
            bare.AddParameter(Text("Format", "old"));
            var document = Tests.Model.Document(new View(), new ProjectInfo(), format, sheet, bare);
            document.PathName = "C:/Projects/House.rvt";
            var titleBlock = new FamilyInstance { Category = new Category(BuiltInCategory.OST_TitleBlocks, "Title Blocks"), OwnerViewId = sheet.Id };
            titleBlock.AddParameter(Size(BuiltInParameter.SHEET_WIDTH, 420));
            titleBlock.AddParameter(Size(BuiltInParameter.SHEET_HEIGHT, 297));
            titleBlock.AddParameter(Text("Format"));
            document.AddElement(titleBlock);
            // The entry pairs the Format parameter's id with this project's path.
            File.WriteAllText(file, $"<DocumentSettings><DocumentSetting Key=\"{format.Id}\" Project=\"{document.PathName}\" /></DocumentSettings>");
            // Stamping stores the key in the project information. Unstamped models test the prompt
            // path.
            if (stamped)
                Tests.Model.Change(document, () => SheetUtil.SetProjectInfo(document, format.Id.ToString(), true));
            return (document, sheet, bare, titleBlock);
        }

        [Fact]
        public void SheetsTakeTheirTitleBlocksFormatAndTheUpdaterKeepsThemInStep()
        {
            var (document, sheet, bare, titleBlock) = Model();
            var app = Tests.Model.App(document);
            var updater = new TitleBlockUpdater(app.ActiveAddInId, null).GetUpdaterId();
            try
            {
                var (result, _) = Tests.Model.Run(new CommandSheetFormats(), app);

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal("A3", sheet.LookupParameter("Format").AsString());
                Assert.Equal("A3", titleBlock.LookupParameter("Format").AsString());
                Assert.Equal("old", bare.LookupParameter("Format").AsString());

                Tests.Model.Change(document, () => titleBlock.get_Parameter(BuiltInParameter.SHEET_WIDTH).Set(841 / 304.8));
                Tests.Model.Change(document, () => titleBlock.get_Parameter(BuiltInParameter.SHEET_HEIGHT).Set(594 / 304.8));
                // This calls the updater by hand, as Revit would after the title block changed.
                // 841 by 594 mm is A1.
                UpdaterRegistry.Changed(document, new ElementId[0], new[] { titleBlock.Id });

                Assert.Equal("A1", sheet.LookupParameter("Format").AsString());
                Assert.Equal("old", bare.LookupParameter("Format").AsString());

                // Saved under another path, the model keeps its entry: the file gets a copy for the new path.
                var key = SheetUtil.GetProjectInfoId(document).ToString();
                document.SaveAs("C:/Projects/Copy.rvt");
                var settings = new SettingsManager(file);
                settings.Load();
                Assert.Equal(new[] { ("C:/Projects/House.rvt", key), ("C:/Projects/Copy.rvt", key) }, settings.DocumentSettings.Select(e => (e.Project, e.Key)));
                Assert.Equal(key, SheetUtil.GetProjectInfoId(document).ToString());
            }
            finally
            {
                // The updater registry outlives the test, so the registration is removed even when
                // an assert fails.
                if (UpdaterRegistry.IsUpdaterRegistered(updater))
                    UpdaterRegistry.UnregisterUpdater(updater);
            }
        }

        [Fact]
        public void ModelWithoutKeyIsLeftAloneWithoutPromptAndAskedOnceWithIt()
        {
            var (document, sheet, _, _) = Model(stamped: false);
            var app = Tests.Model.App(document);
            var prompt = RevitTools.Properties.Settings.Default.PromptForParameter;
            RevitTools.Properties.Settings.Default.PromptForParameter = false;
            try
            {
                Assert.Equal(Result.Succeeded, Tests.Model.Run(new CommandSheetFormats(), app).result);
                Assert.Equal("", sheet.LookupParameter("Format").AsString());

                // With the prompt, the parameter chosen once gives the model its key: the next run does not ask.
                RevitTools.Properties.Settings.Default.PromptForParameter = true;
                // This binds a Format parameter so the prompt has something to offer.
                Tests.Model.Change(document, () => document.ParameterBindings.Insert(new Definition("Format"), new InstanceBinding(new CategorySet())));
                var prompts = new System.Collections.Generic.HashSet<ParameterSelectorForm>();
                // A Windows Forms timer ticks on the UI thread, and the modal dialog's message
                // loop keeps it ticking while the prompt is open.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var form = System.Windows.Forms.Application.OpenForms.OfType<ParameterSelectorForm>().FirstOrDefault();
                    // Each dialog is answered once; a form seen again is ignored.
                    if (form == null || !prompts.Add(form)) return;
                    form.Controls.OfType<System.Windows.Forms.ListBox>().Single().SelectedIndex = 0;
                    ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                };
                timer.Start();
                Tests.Model.Run(new CommandSheetFormats(), app);
                Tests.Model.Run(new CommandSheetFormats(), app);
                timer.Stop();
                // One dialog over two runs means the second run found the key the first one
                // stored.
                Assert.Single(prompts);
                Assert.NotNull(SheetUtil.GetProjectInfoId(document));
            }
            finally
            {
                RevitTools.Properties.Settings.Default.PromptForParameter = prompt;
                var updater = new TitleBlockUpdater(app.ActiveAddInId, null).GetUpdaterId();
                if (UpdaterRegistry.IsUpdaterRegistered(updater))
                    UpdaterRegistry.UnregisterUpdater(updater);
            }
        }

        [Fact]
        public void BrokenSettingsFileFailsTheCommand()
        {
            var (document, sheet, _, _) = Model();
            // This entry has no Key. The command fails and leaves the sheet untouched.
            File.WriteAllText(file, "<DocumentSettings><DocumentSetting Project=\"x\" /></DocumentSettings>");

            var (result, _) = Tests.Model.Run(new CommandSheetFormats(), Tests.Model.App(document));

            Assert.Equal(Result.Failed, result);
            Assert.Equal("", sheet.LookupParameter("Format").AsString());
        }
    }
}
