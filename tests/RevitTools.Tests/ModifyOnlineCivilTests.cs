using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelModify.JoinGeometry;
using GeometryExport = RevitTools.PanelCivil3D.GeometryExport;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// Two walls crossing each other, both standing in a floor, and a third wall set on the floor's
    /// top face (touching it only), in a 3D view.
    /// </summary>
    class JoinModel
    {
        public static readonly Category Walls = new Category(BuiltInCategory.OST_Walls, "Walls");
        public static readonly Category Floors = new Category(BuiltInCategory.OST_Floors, "Floors");

        public Document Document;
        public Wall North, Cross, OnTop;
        public Floor Floor;

        public JoinModel()
        {
            North = Box(new Wall { Category = Walls }, new XYZ(0, 0, -0.5), new XYZ(10, 0.5, 3));
            Cross = Box(new Wall { Category = Walls }, new XYZ(5, -2, -0.5), new XYZ(5.5, 2, 3));
            OnTop = Box(new Wall { Category = Walls }, new XYZ(0, -3, 0), new XYZ(10, -2.5, 3));
            Floor = Box(new Floor { Category = Floors }, new XYZ(-1, -4, -1), new XYZ(11, 4, 0));
            Document = Model.Document(new View3D { ViewType = ViewType.ThreeD }, North, Cross, OnTop, Floor);
        }

        static T Box<T>(T element, XYZ min, XYZ max) where T : Element
        {
            element.Geometry.Add(new Solid(min, max));
            element.BoundingBox = new BoundingBoxXYZ { Min = min, Max = max };
            return element;
        }

        public static AutoJoinItem Row(Category first, Category second) =>
            new AutoJoinItem { cat1Nazev = first.Name, cat2Nazev = second.Name, cat1ID = (int)first.Id.Value, cat2ID = (int)second.Id.Value };

        /// <summary>What the window's Join button runs for one row (AutoJoin_Form.joinCategory).</summary>
        public void Join(AutoJoinItem row, bool onlyOverLaps, bool overWrite)
        {
            var filter = new ElementMulticategoryFilter(new List<BuiltInCategory> { (BuiltInCategory)row.cat1ID, (BuiltInCategory)row.cat2ID });
            var autoJoin = new AutoJoin(Document);
            autoJoin.Join(autoJoin.FindPairs(row, filter, onlyOverLaps), row, overWrite);
        }

        public bool Joined(Element a, Element b) => JoinGeometryUtils.AreElementsJoined(Document, a, b);
    }

    public class JoinGeometryTests
    {
        /// <summary>
        /// The rows are saved as the Join button writes them, read back as the window shows them, and
        /// joined: walls with the floor they stand in, and the crossing walls with each other.
        /// </summary>
        [Fact]
        public void SavedRowsJoinTheOverlappingWallsAndFloor()
        {
            var model = new JoinModel();
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var file = Path.Combine(folder, "JoinGeometrySettings.ax");
            var helper = new XmlHelper(folder);
            helper.append(file, new SaveItems { autojoinItems = { JoinModel.Row(JoinModel.Walls, JoinModel.Floors), JoinModel.Row(JoinModel.Walls, JoinModel.Walls) }, rewriteJoins = false });
            helper.append(file, new JoinItemSetting { autoJoinAllAttached = "True" });

            helper.set(File.ReadAllText(file));
            var saved = helper.get<SaveItems>();
            foreach (var row in saved.autojoinItems)
                model.Join(row, saved.onlyOverLaps, saved.rewriteJoins);

            Assert.Equal(new[] { "Walls", "Walls" }, saved.autojoinItems.Select(r => r.cat1Nazev));
            Assert.Equal("True", helper.get<JoinItemSetting>(file).autoJoinAllAttached);
            Assert.True(model.Joined(model.North, model.Floor));
            Assert.True(model.Joined(model.Cross, model.Floor));
            Assert.True(model.Joined(model.North, model.Cross));
            Assert.False(model.Joined(model.OnTop, model.Floor));
            Assert.False(model.Joined(model.OnTop, model.North));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ElementsThatOnlyTouchAreJoinedWhenOnlyOverlappingIsOff()
        {
            var model = new JoinModel();

            model.Join(JoinModel.Row(JoinModel.Walls, JoinModel.Floors), onlyOverLaps: false, overWrite: false);

            Assert.True(model.Joined(model.OnTop, model.Floor));
            Assert.True(model.Joined(model.North, model.Floor));
            Assert.False(model.Joined(model.North, model.Cross));
        }

        /// <summary>
        /// A row with floors first makes the floor cut the wall (the order is switched after the join);
        /// a wall pair that is joined already is switched, not joined twice.
        /// </summary>
        [Fact]
        public void FloorRowsSwitchTheOrderAndJoinedWallsAreOnlySwitched()
        {
            var model = new JoinModel();
            Model.Change(model.Document, () => JoinGeometryUtils.JoinGeometry(model.Document, model.North, model.Cross));

            model.Join(JoinModel.Row(JoinModel.Floors, JoinModel.Walls), onlyOverLaps: true, overWrite: false);
            model.Join(JoinModel.Row(JoinModel.Walls, JoinModel.Walls), onlyOverLaps: true, overWrite: false);

            Assert.True(JoinGeometryUtils.IsCuttingElementInJoin(model.Document, model.Floor, model.North));
            Assert.True(JoinGeometryUtils.IsCuttingElementInJoin(model.Document, model.Cross, model.North));
            Assert.True(model.Joined(model.Cross, model.Floor));
        }
    }

    public class GeometryExportTests
    {
        /// <summary>
        /// What the command runs once the dialog is confirmed and the file chosen: the DWG export of
        /// the 3D view the tool makes, showing what the options take. Gives the exported lines.
        /// </summary>
        static string[] Export(JoinModel model, Action<GeometryExport.VM_ExportSettings> choose = null, params Element[] selected)
        {
            model.Document.AddElement(new ViewFamilyType { ViewFamily = ViewFamily.ThreeDimensional });
            var app = Model.App(model.Document);
            app.ActiveUIDocument.Selection.SetElementIds(selected.Select(e => e.Id).ToList());
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                GeometryExport.Service.Start(app);
                var settings = new GeometryExport.VM_ExportSettings(app.ActiveUIDocument);
                choose?.Invoke(settings);
                GeometryExport.Service.SavePath = Path.Combine(folder, "terrain.dwg");
                GeometryExport.Service.RunProcess(settings);
                return File.ReadAllLines(GeometryExport.Service.SavePath);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        static string Line(Element element) => $"{element.Id} {element.Category.Name}";

        [Fact]
        public void AllModelsOfTheActiveViewAreExportedOnceAsSolidsInMillimetres()
        {
            var model = new JoinModel();
            Model.Change(model.Document, () => model.Document.ActiveView.HideElements(new[] { model.OnTop.Id }));

            var lines = Export(model);

            Assert.Equal("view In Revit Model units Millimeter solids ACIS shared True", lines[0]);
            Assert.Equal(new Element[] { model.North, model.Cross, model.Floor }.Select(Line), lines.Skip(1));
        }

        [Fact]
        public void ASelectionExportsOnlyItsElements()
        {
            var model = new JoinModel();

            var lines = Export(model, null, model.Cross);

            Assert.Equal(new[] { Line(model.Cross) }, lines.Skip(1));
        }

        [Fact]
        public void UncheckedCategoriesAreLeftOut()
        {
            var model = new JoinModel();
            var floors = GeometryExport.Dataset.AllowedCategories.First(i => i.BuiltInCategory == BuiltInCategory.OST_Floors);
            string[] lines;
            try
            {
                lines = Export(model, settings => floors.Checked = false);
            }
            finally
            {
                floors.Checked = true;
            }

            Assert.Equal(new Element[] { model.North, model.Cross, model.OnTop }.Select(Line), lines.Skip(1));
        }

        [Fact]
        public void AnExportViewLeftWithAHiddenCategoryIsDuplicatedAndShowsIt()
        {
            var model = new JoinModel();
            model.Document.Settings.Categories.Add(JoinModel.Floors);
            var existing = model.Document.AddElement(new View3D { ViewType = ViewType.ThreeD, Name = GeometryExport.Localization.ViewName });
            Model.Change(model.Document, () => existing.SetCategoryHidden(JoinModel.Floors.Id, true));

            var lines = Export(model);

            Assert.StartsWith($"view {GeometryExport.Localization.ViewName}_", lines[0]);
            Assert.Contains(Line(model.Floor), lines);
        }
    }

    public class ImportDTMTests
    {
        /// <summary>
        /// The import's service validates its licence provider, which refuses without a licence: the
        /// command fails before any file is asked for (its reading and the toposurface are followed in
        /// the code).
        /// </summary>
        [Fact]
        public void WithoutLicenceTheImportIsRefused()
        {
            var model = new JoinModel();

            var (result, output) = Model.Run(new PanelCivil3D.ImportDTM.Command(), Model.App(model.Document));

            Assert.Equal(Result.Failed, result);
            Assert.Contains("ImportDTM.Service", output);
            Assert.IsType<System.ComponentModel.LicenseException>(Assert.Throws<TypeInitializationException>(() => PanelCivil3D.ImportDTM.Dataset.Filter).InnerException);
            Assert.Empty(new FilteredElementCollector(model.Document).OfClass(typeof(Autodesk.Revit.DB.Architecture.TopographySurface)));
        }
    }

    public class FamilyDownloaderTests
    {
        /// <summary>
        /// The catalogue and the family types validate their licence provider, which refuses without a
        /// licence: the downloader's window can't read a catalogue nor copy a type (followed in the code).
        /// </summary>
        [Fact]
        public void WithoutLicenceTheCatalogueAndTheTypesAreRefused()
        {
            var catalogue = Assert.Throws<TypeInitializationException>(() => new PanelOnline.FamilyDownloader.FamilyManager(null, new System.Xml.XmlDocument(), "", "catalogue.xml", "DE", true));
            var type = Assert.Throws<TypeInitializationException>(() => new PanelOnline.FamilyDownloader.FamilySymbolInfo(null, new FamilySymbol()));

            Assert.IsType<System.ComponentModel.LicenseException>(catalogue.InnerException);
            Assert.IsType<System.ComponentModel.LicenseException>(type.InnerException);
        }
    }
}
