/*
 * Tests for the openings feature, run against a fake Revit model. The nested Openings fixture
 * builds a document with a wall, a floor, two ducts and the opening family, and it resets the
 * shared static pipe offset table. Each test runs Prostup actions through Run and then checks the
 * placed FamilyInstances and the ProstupDetail that SchemaProstup reads back from them. Model
 * edits are simulated by changing an element and then calling Update, which feeds the ids to a
 * fresh GeometryUpdater.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitTools.BIMBI;
using RevitTools.PanelOpenings.Openings;
using Xunit;

namespace RevitTools.Tests
{
    public class OpeningsTests
    {
        /// <summary>
        /// A wall (x 4.9 to 5.1 ft), a floor (z 9.8 to 10), a rectangular duct along x through the
        /// wall at z 3, a round duct up through the floor at x 15, and the opening family.
        /// Ducts get 50 mm offset on each side.
        /// </summary>
        class Openings
        {
            public Wall Wall = new Wall { Name = "Wall", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(4.9, -10, 0), Max = new XYZ(5.1, 10, 10) } };
            public Floor Floor = new Floor { Name = "Floor", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(-10, -10, 9.8), Max = new XYZ(20, 10, 10) } };
            /// <summary>
            /// Sizes are in feet: 0.5 ft is 152.4 mm and 0.25 ft is 76.2 mm. The line at z 3 runs
            /// from x 0 to 10, so it crosses the wall only, at x 5.
            /// </summary>
            public Duct Rectangular = new Duct { Name = "D1", Width = 0.5, Height = 0.25, Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 0, 3), new XYZ(10, 0, 3)) } };
            /// <summary>
            /// The vertical line at x 15 passes through the floor slab (z 9.8 to 10) and stays
            /// clear of the wall, which lies at x 4.9 to 5.1.
            /// </summary>
            public Duct Round = new Duct { Name = "D2", Diameter = 0.5, Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(15, 0, 5), new XYZ(15, 0, 15)) } };
            public Document Document;
            public UIApplication App;

            public Openings(View view = null)
            {
                var family = new Family { Name = Prostup.FamilyName };
                var symbol = new FamilySymbol { Name = "500x500", Family = family };
                // Storage type is chosen by name: names starting with "PozarniUcpavkaName" are
                // strings, "PozarniUcpavka" itself is an integer, and every other shared parameter
                // is a double.
                foreach (var name in Prostup.setSharedParameters())
                    symbol.AddParameter(new Parameter(new Definition(name), name.StartsWith("PozarniUcpavkaName") ? StorageType.String : name == "PozarniUcpavka" ? StorageType.Integer : StorageType.Double));
                Document = Model.Document(view ?? new ViewPlan(), Wall, Floor, Rectangular, Round, family, symbol);
                App = Model.App(Document);
                // The offset table is static and shared between tests, so it is cleared before
                // being refilled. The single range 0 to 1000 gives 50 mm to both duct sizes (152.4
                // and 76.2 mm).
                SetupOdsazeni.setupOdsazeniPotrubi.Clear();
                SetupOdsazeni.setupOdsazeniPotrubi.Add(new SetupOdsazeni { START = 0, END = 1000, VALUE = 50 });
            }

            /// <summary>
            /// Wraps the one action in a list and passes null as the last argument of Execute.
            /// </summary>
            public void Run(ActionID action, ProstupDetail pd = null) => Prostup.Execute(App.ActiveUIDocument, new List<ActionID> { action }, pd, null);

            /// <summary>
            /// Collects again on each access, so it reflects instances added or deleted since the
            /// last read.
            /// </summary>
            public List<FamilyInstance> Instances => new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();

            /// <summary>
            /// Single throws unless exactly one instance is hosted by the given element.
            /// </summary>
            public FamilyInstance In(Element host) => Instances.Single(i => i.Host == host);

            public ProstupDetail Stored(Element instance) => (ProstupDetail)new SchemaProstup().readInformation(instance);

            /// <summary>
            /// The UpdaterData carries no added ids. The transaction name matters: an update
            /// carrying Prostup.TransactionName leaves the opening unmarked, as a later test shows.
            /// </summary>
            public void Update(ICollection<ElementId> modified, ICollection<ElementId> deleted, string transaction = "Move") =>
                Model.Change(Document, () => new GeometryUpdater(new AddInId(Guid.NewGuid())).Execute(new UpdaterData(Document, new List<ElementId>(), modified, deleted, transaction)));
        }

        [Fact]
        public void InsertAllPlacesAnOpeningAtEachCrossingWithItsSizeOffsetAndStoredData()
        {
            var m = new Openings();

            m.Run(ActionID.InsertOtvorAll);

            // One opening per crossing: the wall with the rectangular duct, and the floor with the
            // round duct.
            Assert.Equal(2, m.Instances.Count);
            var wall = m.In(m.Wall);
            var point = ((LocationPoint)wall.Location).Point;
            Assert.Equal((5.0, 0.0, 3.0), (Math.Round(point.X, 6), Math.Round(point.Y, 6), Math.Round(point.Z, 6)));
            // Width 152.4 mm plus 50 mm on each side gives 252.4 mm, stored in feet as 252.4 /
            // 304.8.
            Assert.Equal((152.4 + 100) / 304.8, wall.LookupParameter("OtvorSirka").AsDouble(), 6);
            Assert.Equal((76.2 + 100) / 304.8, wall.LookupParameter("OtvorVyska").AsDouble(), 6);
            // Depth equals the wall thickness, 5.1 - 4.9 = 0.2 ft.
            Assert.Equal(0.2, wall.LookupParameter("Hloubka").AsDouble(), 6);
            var stored = m.Stored(wall);
            Assert.Equal((ProstupStatus.Created, OpenTypes.Rectangle, Categorie.Potrubi), (stored.ProstupStatus, stored.OpenType, stored.Category));
            Assert.Equal((m.Wall.UniqueId, m.Rectangular.UniqueId, wall.UniqueId), (stored.ConstructionElementGuidId, stored.MepElementsGuidId.Single(), stored.OtvorGuidID));

            var floor = m.In(m.Floor);
            // The round duct uses the diameter parameter: 152.4 + 100 mm, converted to feet.
            Assert.Equal((152.4 + 100) / 304.8, floor.LookupParameter("OtvorPrumer").AsDouble(), 6);
            Assert.Equal(OpenTypes.Circle, m.Stored(floor).OpenType);
            // The opening sits at the floor's mid-height, (9.8 + 10) / 2.
            Assert.Equal(9.9, ((LocationPoint)floor.Location).Point.Z, 6);
        }

        /// <summary>A view with nothing stored starts its list of details; notes stored on a view are kept.</summary>
        [Fact]
        public void UpdatingADetailOnAViewStartsItsListAndKeepsItsNotes()
        {
            var schema = new SchemaProstup();
            var pd = new ProstupDetail { ConstructionElementGuidId = "wall" };
            var empty = new Openings().Document;
            var withNotes = new Openings().Document;
            var notes = new ObservableCollectionBase<Comments> { new Comments() };
            // Only withNotes gets a collection stored on its view before updateInformation runs.
            Model.Change(withNotes, () => schema.addInformation(withNotes.ActiveView, notes));

            Model.Change(empty, () => schema.updateInformation(pd, empty));
            Model.Change(withNotes, () => schema.updateInformation(pd, withNotes));

            // Same checks identity: the view now holds a new list whose only item is pd itself.
            Assert.Same(pd, ((ObservableCollectionBase<ProstupDetail>)schema.readInformation(empty.ActiveView)).Single());
            // The stored notes collection is left as the same object, and pd is not put in its
            // place.
            Assert.Same(notes, schema.readInformation(withNotes.ActiveView));
        }

        [Fact]
        public void SearchSkipsCrossingsWithAnOpeningAndKeepsToTheCategory()
        {
            var m = new Openings();
            // Neither duct is found under Categorie.Trubky, while Categorie.Potrubi finds both
            // crossings.
            Assert.Empty(Prostup.getNewProstupy(m.Document, Categorie.Trubky));
            Assert.Equal(2, Prostup.getNewProstupy(m.Document, Categorie.Potrubi).Count);

            m.Run(ActionID.InsertRequestAll);

            // Once each crossing has an opening, even the widest category finds nothing new.
            Assert.Empty(Prostup.getNewProstupy(m.Document, Categorie.Vse));
            Assert.All(m.Instances, i => Assert.Equal(ProstupStatus.Request, m.Stored(i).ProstupStatus));
        }

        [Fact]
        public void UpdaterMarksTheOpeningOfAMovedDuctAndTheDeleteRequestRemovesAnOpening()
        {
            var m = new Openings();
            m.Run(ActionID.InsertOtvorAll);
            var wall = m.In(m.Wall);

            // Moved to y 1, the duct still crosses the wall, which spans y -10 to 10.
            m.Rectangular.Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(0, 1, 3), new XYZ(10, 1, 3)) };
            m.Update(new List<ElementId> { m.Rectangular.Id }, new List<ElementId>());

            var moved = m.Stored(wall);
            Assert.True(moved.IsMoved);
            Assert.Equal(ProstupStatus.Moved, moved.ProstupStatus);
            // The stored centre follows the duct's new crossing.
            Assert.Equal(1, moved.centerPoint_Y, 6);
            Assert.Equal(ProstupStatus.Created, m.Stored(m.In(m.Floor)).ProstupStatus);

            // The delete action gets the floor opening's stored detail, which identifies which
            // opening to remove.
            m.Run(ActionID.Delete, m.Stored(m.In(m.Floor)));

            Assert.Equal(new[] { wall }, m.Instances);
            // The cache drops the deleted opening as well, so only the wall opening's id remains
            // as a key.
            Assert.Equal(new[] { wall.Id }, ProstupyCacheModel.GetProstups(m.Document).Keys);
        }

        [Fact]
        public void UpdaterMarksAnOpeningMovedOffItsCrossing()
        {
            var m = new Openings();
            m.Run(ActionID.InsertOtvorAll);
            var wall = m.In(m.Wall);

            ((LocationPoint)wall.Location).Point = new XYZ(5, 2, 3);
            // Here the modified id is the opening itself, while the duct stays in place.
            m.Update(new List<ElementId> { wall.Id }, new List<ElementId>());

            Assert.Equal(ProstupStatus.Moved, m.Stored(wall).ProstupStatus);
            // The stored centre stays at the duct crossing (y 0), not at the opening's new
            // position.
            Assert.Equal(0, m.Stored(wall).centerPoint_Y, 6);
        }

        [Fact]
        public void UpdaterMarksOpeningsInvalidWhenTheirDuctIsDeletedAndLeavesTheRequestsOwnChanges()
        {
            var m = new Openings();
            m.Run(ActionID.InsertOtvorAll);
            var floor = m.In(m.Floor);

            m.Round.Location = new LocationCurve { Curve = Line.CreateBound(new XYZ(16, 0, 5), new XYZ(16, 0, 15)) };
            // This change is reported under the feature's own transaction name, so it is not taken
            // as a move.
            m.Update(new List<ElementId> { m.Round.Id }, new List<ElementId>(), Prostup.TransactionName);
            Assert.False(m.Stored(floor).IsMoved);

            var id = m.Round.Id;
            // The duct is first deleted from the document, then its id is reported to the updater
            // as deleted.
            Model.Change(m.Document, () => m.Document.Delete(id));
            m.Update(new List<ElementId>(), new List<ElementId> { id });

            Assert.True(m.Stored(floor).IsInvalid);
            Assert.Equal(ProstupStatus.Deleted, m.Stored(floor).ProstupStatus);
            // Only the opening tied to the deleted duct becomes invalid.
            Assert.False(m.Stored(m.In(m.Wall)).IsInvalid);
        }

        [Fact]
        public void UpdatesWriteSizesAndOffsetAndSectionBoxShowsTheOpening()
        {
            // A 3D view is needed because the section box is read from View3D.
            var m = new Openings(new View3D());
            m.Run(ActionID.InsertOtvorAll);
            var wall = m.In(m.Wall);
            var pd = m.Stored(wall);

            // The width is given in millimetres and written in feet.
            pd.OtvorSirka = 300;
            m.Run(ActionID.UpdateVyskaSirka, pd);
            Assert.Equal(300 / 304.8, wall.LookupParameter("OtvorSirka").AsDouble(), 6);

            pd.Odsazeni = 10;
            m.Run(ActionID.UpdateOdsazeni, pd);
            // Changing the offset recomputes the width from the duct size and replaces the 300 mm
            // set earlier: 152.4 + 2 × 10 = 172.4 mm.
            Assert.Equal((152.4 + 20) / 304.8, wall.LookupParameter("OtvorSirka").AsDouble(), 6);

            m.Run(ActionID.SetSectionBox, pd);
            Assert.Equal(new[] { wall.Id }, m.App.ActiveUIDocument.Selection.GetElementIds());
            var box = ((View3D)m.Document.ActiveView).GetSectionBox();
            // The box must contain the crossing point, x 5 and z 3.
            Assert.True(box.Min.X < 5 && box.Max.X > 5 && box.Min.Z < 3 && box.Max.Z > 3);
        }

        [Fact]
        public void WithoutTheOpeningFamilyNothingIsPlaced()
        {
            var m = new Openings();
            // The fixture has exactly one symbol, so deleting it removes the opening family type.
            var symbol = new FilteredElementCollector(m.Document).OfClass(typeof(FamilySymbol)).Single();
            Model.Change(m.Document, () => m.Document.Delete(symbol.Id));

            // The run throws, and the following check shows no instance was left behind.
            Assert.Throws<InvalidOperationException>(() => m.Run(ActionID.InsertOtvorAll));
            Assert.Empty(m.Instances);
        }

        [Fact]
        public void OffsetFollowsTheSizeRangeOfTheCategory()
        {
            // The static table is cleared first so that ranges left by other tests do not leak in.
            SetupOdsazeni.setupOdsazeniTrubky.Clear();
            SetupOdsazeni.setupOdsazeniTrubky.Add(new SetupOdsazeni { START = 0, END = 100, VALUE = 30.48 });
            SetupOdsazeni.setupOdsazeniTrubky.Add(new SetupOdsazeni { START = 101, END = 500, VALUE = 60.96 });

            // Size 50 falls in 0 to 100, giving 30.48 mm = 0.1 ft. Size 200 falls in 101 to 500,
            // giving 60.96 mm = 0.2 ft.
            Assert.Equal(0.1, SetupOdsazeni.getOdsazeni(Categorie.Trubky, 50), 6);
            Assert.Equal(0.2, SetupOdsazeni.getOdsazeni(Categorie.Trubky, 200), 6);
            // A size outside every range gives 0, and so does Categorie.Vse, which has no table
            // here.
            Assert.Equal(0, SetupOdsazeni.getOdsazeni(Categorie.Trubky, 800));
            Assert.Equal(0, SetupOdsazeni.getOdsazeni(Categorie.Vse, 50));
        }

        [Fact]
        public void WithoutALicenceTheCommandRefusesAndThePanelThatRegistersPaneAndUpdaterIsNotCreated()
        {
            Assert.False(System.ComponentModel.LicenseManager.IsValid(typeof(CommandOtvory)));
            // With the licence refused, the panel singleton stays null.
            Assert.Null(PanelOpenings.PanelOpenings.Instance);
        }
    }
}
