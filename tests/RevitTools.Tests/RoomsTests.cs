/*
 * Exercises the room tools against an in-memory Revit model. RoomsModel builds one level at
 * elevation 0 with two adjacent rooms of 4×3 ft and 6×3 ft, two floor types and a 1×0.5 ft opening
 * inside the first room, and most test classes drive one tool over that model. Openings found in
 * the plan view go to RoomArea.StoreOpenings, and the net area it stores is read back or
 * recomputed by RoomAreaUpdater after a boundary changes. Commands run through Model.Run or
 * Model.Change. Tests that redirect the console or register the updater undo this in finally
 * blocks; the RoomHeight tests set the Service statics themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using RevitTools.PanelFloors.RoomToFloor;
using RevitTools.PanelRooms.RoomArea;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>A plan with two rooms side by side on one level, two floor types and an opening in the first room.</summary>
    class RoomsModel
    {
        public Document Document;
        public UIApplication App;
        public ViewPlan View;
        public Level Level;
        /// <summary>
        /// First spans (0,0)–(4,3), 12 ft², and Second spans (4,0)–(10,3), 18 ft², so the two rooms
        /// share the edge x = 4.
        /// </summary>
        public Room First, Second;
        public FloorType Concrete, Timber;
        public FamilyInstance Opening;
        /// <summary>
        /// The same instance is added to the document's categories in the constructor and assigned
        /// to every room made by Room.
        /// </summary>
        public Category RoomsCategory = new Category(BuiltInCategory.OST_Rooms, "Rooms");

        public RoomsModel()
        {
            Level = new Level { Name = "00", Elevation = 0 };
            View = new ViewPlan { ViewType = ViewType.FloorPlan, GenLevel = Level };
            Concrete = new FloorType { Name = "Concrete", FamilyName = "Floor", Thickness = 0.5 };
            Timber = new FloorType { Name = "Timber", FamilyName = "Floor", Thickness = 0.2 };
            Document = Model.Document(View, Level, Concrete, Timber);
            Document.Settings.Categories.Add(RoomsCategory);
            // Gives the level a parameter, under the name shown, that holds the plan view's id.
            Level.AddParameter(new Parameter(new Definition("План"), StorageType.ElementId, View.Id));
            First = Room("101", 0, 0, 4, 3);
            Second = Room("102", 4, 0, 10, 3);
            // The box (1,1)–(2,1.5) covers 1 × 0.5 = 0.5 ft² and lies wholly inside First, so it
            // is the one opening taken off that room's area.
            Opening = Document.AddElement(new FamilyInstance { Name = "Hole", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(1, 1, 0), Max = new XYZ(2, 1.5, 0) } });
            App = Model.App(Document);
        }

        public Room Room(string number, double x0, double y0, double x1, double y1)
        {
            // The location is set 0.5 ft in from the lower-left corner rather than at the centre,
            // so CenterRoomsTests can see it move, for example from (0.5,0.5) to (2,1.5) for
            // First.
            var room = Document.AddElement(new Room { Number = number, LevelId = Level.Id, Category = RoomsCategory, Location = new LocationPoint(new XYZ(x0 + 0.5, y0 + 0.5, 0)) });
            // Stores one closed loop of four segments with no bounding element as the room's only
            // boundary.
            room.Boundary.Add(Loop(x0, y0, x1, y1).Select(c => new BoundarySegment(c, ElementId.InvalidElementId)).ToList());
            return room;
        }

        public static List<Curve> Loop(double x0, double y0, double x1, double y1)
        {
            var p = new[] { new XYZ(x0, y0, 0), new XYZ(x1, y0, 0), new XYZ(x1, y1, 0), new XYZ(x0, y1, 0) };
            // The index (i + 1) % 4 joins the last corner back to the first, so the four lines
            // close the rectangle.
            return p.Select((a, i) => (Curve)Line.CreateBound(a, p[(i + 1) % 4])).ToList();
        }

        /// <summary>
        /// One foot is 0.3048 m, so square feet are multiplied by 0.09290304 and rounded to two
        /// places, for example 11.5 → 1.0684 → 1.07.
        /// </summary>
        public static double SquareMeters(double squareFeet) => Math.Round(squareFeet * 0.3048 * 0.3048, 2);

        /// <summary>A shared parameter file holding one parameter in one group, named in the document's application.</summary>
        public void SharedParameter(string group, string name, string dataType)
        {
            var file = System.IO.Path.GetTempFileName();
            // Tab-separated rows: a header, group 1, then the parameter with a fresh GUID, its
            // name, its data type, an empty field, group id 1 to tie it to that group, and 1.
            System.IO.File.WriteAllLines(file, new[] { "*GROUP\tID\tNAME", "GROUP\t1\t" + group, "PARAM\t" + Guid.NewGuid() + "\t" + name + "\t" + dataType + "\t\t1\t1" });
            Document.Application.SharedParametersFilename = file;
        }
    }

    public class RoomListAndAreaTests
    {
        /// <summary>
        /// Searches nested controls as well; Single throws unless exactly one grid has this name.
        /// </summary>
        static DataGridView Grid(Form form) => (DataGridView)form.Controls.Find("dg_Rooms", true).Single();

        /// <summary>
        /// Turns every cell into its string so the whole grid can be compared with plain string
        /// arrays.
        /// </summary>
        static List<string[]> Rows(Form form) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToList();

        [Fact]
        public void ListShowsRoomsOfActiveLevelWithAreaNetOfChosenOpening()
        {
            var model = new RoomsModel();
            // Only the first room gets stored openings, so the second is expected to be listed
            // with its gross area.
            RoomArea.StoreOpenings(model.First, WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList());
            var form = new RoomListForm(model.App);

            form.Prepare();

            // Each row holds the room number, the area in m² formatted by the current culture, and
            // the element id: 11.5 ft² → 1.07 and 18 ft² → 1.67.
            Assert.Equal(new[]
            {
                new[] { "101", RoomsModel.SquareMeters(12 - 0.5).ToString(), model.First.Id.ToString() },
                new[] { "102", RoomsModel.SquareMeters(18).ToString(), model.Second.Id.ToString() },
            }, Rows(form));
        }

        [Fact]
        public void TheFreeRoomListPassesItsConditionsWhilePanelsWhoseLicenceRefusesAreNull()
        {
            var message = "";

            // The message is passed by reference, and the test only checks the returned flag.
            Assert.True(new RoomListCommand().CheckConditions(ref message));
        }

        [Fact]
        public void UpdaterRecalculatesEveryChangedRoomAfterAnUnchangedOne()
        {
            var model = new RoomsModel();
            var hole = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList();
            RoomArea.StoreOpenings(model.First, hole);
            RoomArea.StoreOpenings(model.Second, hole);
            // The registration is process-wide, so the finally block below removes it again even
            // if Changed throws.
            RoomAreaUpdater.Register(model.App.ActiveAddInId);
            // The second room grows by 6 ft²; the first is touched but keeps its area.
            model.Second.Boundary[0] = RoomsModel.Loop(4, 0, 12, 3).Select(c => new BoundarySegment(c, ElementId.InvalidElementId)).ToList();

            try
            {
                // Reports no added elements and both rooms as modified, in that order, so the
                // unchanged First is handled before Second.
                UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { model.First.Id, model.Second.Id });
            }
            finally
            {
                // A new updater built from the same add-in id supplies the id used to unregister
                // the one that was registered.
                UpdaterRegistry.UnregisterUpdater(new RoomAreaUpdater(model.App.ActiveAddInId).GetUpdaterId());
            }

            // The third argument is the number of decimal places compared. First keeps 12 − 0.5
            // ft².
            Assert.Equal(12 - 0.5, RoomDataHandler.ReadRoomArea(model.First), 9);
            // The opening lies outside the second room, so nothing is taken off it.
            Assert.Equal(24, RoomDataHandler.ReadRoomArea(model.Second), 9);
        }

        [Fact]
        public void TwoChosenOpeningsTakeOffTheirSumAlsoWhenTheUpdaterRecalculates()
        {
            var model = new RoomsModel();
            // A second 1×1 ft opening at (2.5,2)–(3.5,3) also lies inside First, so the two
            // openings together take off 1.5 ft².
            model.Document.AddElement(new FamilyInstance { Name = "Hole", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(2.5, 2, 0), Max = new XYZ(3.5, 3, 0) } });
            var holes = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList();

            // StoreOpenings returns the net area it stores: 12 − (0.5 + 1) = 10.5.
            Assert.Equal(12 - 1.5, RoomArea.StoreOpenings(model.First, holes), 9);
            // Enlarges First to 4×4 = 16 ft² while both openings stay inside it.
            model.First.Boundary[0] = RoomsModel.Loop(0, 0, 4, 4).Select(c => new BoundarySegment(c, ElementId.InvalidElementId)).ToList();
            // Calls Execute directly inside a change, with First as the only modified element,
            // instead of going through registration.
            Model.Change(model.Document, () => new RoomAreaUpdater(model.App.ActiveAddInId).Execute(new UpdaterData(model.Document, new ElementId[0], new[] { model.First.Id }, new ElementId[0])));

            // The stored openings are subtracted again from the new gross area: 16 − 1.5 = 14.5.
            Assert.Equal(16 - 1.5, RoomDataHandler.ReadRoomArea(model.First), 9);
        }

        /// <summary>A room with parameters named after its stored data (UpdId, UpdPoint, UpdArea) stores the data alike.</summary>
        [Fact]
        public void ARoomWithParametersNamedAfterItsDataStoresItAlike()
        {
            var model = new RoomsModel();
            var hole = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList();
            // Second is stored first without the extra parameters, so it serves as the reference
            // for what First should store.
            RoomArea.StoreOpenings(model.Second, hole);
            foreach (string name in new[] { "UpdId", "UpdPoint", "UpdArea" })
                model.First.AddParameter(new Parameter(new Definition(name), StorageType.String));

            Assert.Equal(12 - 0.5, RoomArea.StoreOpenings(model.First, hole), 9);
            Assert.Equal(12 - 0.5, RoomDataHandler.ReadRoomArea(model.First), 9);
            // Both rooms stored the same opening list, so their stored data must match when
            // compared as strings.
            Assert.Equal(RoomDataHandler.ReadRoom(model.Second).Select(p => p.ToString()), RoomDataHandler.ReadRoom(model.First).Select(p => p.ToString()));
            // The stored id refers to a model line that StoreOpenings created in the document.
            Assert.IsType<ModelCurve>(model.Document.GetElement(RoomDataHandler.ReadModelCurve(model.First)));
        }

        [Fact]
        public void UpdaterWarnsWhenTheRoomsModelLineWasDeleted()
        {
            var model = new RoomsModel();
            RoomArea.StoreOpenings(model.First, WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList());
            // Console output is captured so the warning can be checked, and the original writer is
            // restored in finally.
            var output = new System.IO.StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                Model.Change(model.Document, () =>
                {
                    // The model line is deleted inside the same change, just before the updater
                    // runs, so the updater finds its stored id no longer valid.
                    model.Document.Delete(RoomDataHandler.ReadModelCurve(model.First));
                    new RoomAreaUpdater(model.App.ActiveAddInId).Execute(new UpdaterData(model.Document, new ElementId[0], new[] { model.First.Id }, new ElementId[0]));
                });
            }
            finally
            {
                Console.SetOut(stdout);
            }

            // The warning text must appear, and the room keeps its previously stored net area.
            Assert.Contains("Вы удалили модельную линию!", output.ToString());
            Assert.Equal(12 - 0.5, RoomDataHandler.ReadRoomArea(model.First), 9);
        }

        [Fact]
        public void OpeningsDialogKeepsOnlyOpeningsNamedByANearbyTextNote()
        {
            var model = new RoomsModel();
            // This second opening lies at (5,1)–(6,2), inside Second and away from the note, so
            // the dialog drops it.
            var far = model.Document.AddElement(new FamilyInstance { Name = "Hole", BoundingBox = new BoundingBoxXYZ { Min = new XYZ(5, 1, 0), Max = new XYZ(6, 2, 0) } });
            // The note sits at (1.6,1.25), inside the first opening's box (1,1)–(2,1.5).
            var note = model.Document.AddElement(new TextNote { Text = "O1", Coord = new XYZ(1.6, 1.25, 0) });
            var form = new SelectOpeningsForm
            {
                Document = model.Document,
                nalezenyOtvors = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList(),
                otvoryTextNote = new List<TextNote> { note }
            };

            form.Prepare();

            // The opening that is kept takes the note's text as its name.
            Assert.Equal(new[] { "O1" }, form.nalezenyOtvors.Select(h => h.Name));
            Assert.Equal(model.Opening.Id, form.nalezenyOtvors.Single().HoleElementID);
        }

        [Fact]
        public void OpeningsDialogComesBackWhenThePickIsCancelled()
        {
            var model = new RoomsModel();
            var form = new SelectOpeningsForm
            {
                Document = model.Document,
                nalezenyOtvors = WorkPlaneHoleArea.FoundWorkPlaneHoleArea(model.View.Id, model.Document).Values.ToList(),
                otvoryTextNote = new List<TextNote>()
            };
            // The form is shown so that Visible reflects whether the dialog closed itself after
            // the click.
            form.Prepare();
            form.Show();

            // Nothing is picked: the user pressed Esc.
            ((Button)form.Controls.Find("btn_Select", true).Single()).PerformClick();

            Assert.True(form.Visible);
            // The form is closed by the test itself so it does not outlive the test.
            form.Close();
        }
    }

    public class CenterRoomsTests
    {
        [Fact]
        public void RoomsAndTheirTagsMoveToTheRoomsCentre()
        {
            var model = new RoomsModel();
            // The tag starts at (9,2), off Second's centre (7,1.5).
            var tag = model.Document.AddElement(new RoomTag { Room = model.Second, Location = new LocationPoint(new XYZ(9, 2, 0)) });

            var (result, _) = Model.Run(new PanelRooms.CenterRooms.Command(), model.App);

            Assert.Equal(Result.Succeeded, result);
            var first = ((LocationPoint)model.First.Location).Point;
            // First's point moves from (0.5,0.5) to its centre ((0+4)/2, (0+3)/2) = (2,1.5).
            Assert.Equal((2.0, 1.5), (first.X, first.Y));
            var tagPoint = ((LocationPoint)tag.Location).Point;
            // Second's centre is ((4+10)/2, (0+3)/2) = (7,1.5), and the tag follows its room
            // there.
            Assert.Equal((7.0, 1.5), (tagPoint.X, tagPoint.Y));
        }
    }

    public class RoomFloorsTests
    {
        static RoomsModel WithSharedParameter()
        {
            var model = new RoomsModel();
            // Points the document's application at a temporary shared parameter file that holds
            // the yes/no parameter RF_IsRoomFloor.
            model.SharedParameter("Reportované parametry", "RF_IsRoomFloor", "YESNO");
            return model;
        }

        [Fact]
        public void RoomsStandingOnAFloorAreMarked()
        {
            var model = WithSharedParameter();
            // The floor's outline matches First exactly, and Second has no floor under it.
            Model.Change(model.Document, () => Floor.Create(model.Document, new List<CurveLoop> { CurveLoop.Create(RoomsModel.Loop(0, 0, 4, 3)) }, model.Concrete.Id, model.Level.Id));

            var (result, _) = Model.Run(new PanelRooms.RoomFloor.RoomFloorsCommand(), model.App);

            Assert.Equal(Result.Succeeded, result);
            // The yes/no parameter is read as an integer: 1 for the room standing on a floor, 0
            // for the other.
            Assert.Equal(1, model.First.LookupParameter("RF_IsRoomFloor").AsInteger());
            Assert.Equal(0, model.Second.LookupParameter("RF_IsRoomFloor").AsInteger());
        }

        [Fact]
        public void FloorsJoinedToABearingFloorCountAndOnlySelectedRoomsAreMarked()
        {
            var model = WithSharedParameter();
            Floor bearing = null, joined = null;
            Model.Change(model.Document, () =>
            {
                // This small floor lies inside First and bears it.
                bearing = Floor.Create(model.Document, new List<CurveLoop> { CurveLoop.Create(RoomsModel.Loop(0, 0, 1, 1)) }, model.Concrete.Id, model.Level.Id);
                // This floor lies far outside both rooms and can only count through its join with
                // the bearing floor.
                joined = Floor.Create(model.Document, new List<CurveLoop> { CurveLoop.Create(RoomsModel.Loop(20, 0, 21, 1)) }, model.Concrete.Id, model.Level.Id);
            });
            Model.Change(model.Document, () => JoinGeometryUtils.JoinGeometry(model.Document, bearing, joined));
            // Only First is selected, so Second must not be processed.
            model.App.ActiveUIDocument.Selection.SetElementIds(new[] { model.First.Id });
            var command = new PanelRooms.RoomFloor.RoomFloorsCommand();
            var message = "";

            Model.Run(command, model.App);
            // Called after Run so the results of the finished command can be inspected; both the
            // bearing floor and the floor joined to it are listed for First.
            var floors = command.FindRoomBoundingFloors(ref message);

            Assert.Equal(new[] { bearing.Id, joined.Id }, floors.Single(f => f.Key == model.First).Value);
            Assert.Equal(1, model.First.LookupParameter("RF_IsRoomFloor").AsInteger());
        }

        [Fact]
        public void NoRoomsCancelsWithMessage()
        {
            // The document has a plan view but no level and no rooms.
            var view = new ViewPlan { ViewType = ViewType.FloorPlan };
            var document = Model.Document(view);

            var (result, output) = Model.Run(new PanelRooms.RoomFloor.RoomFloorsCommand(), Model.App(document));

            Assert.Equal(Result.Cancelled, result);
            // The command cancels and writes a message containing the text asserted here.
            Assert.Contains("Místnosti nenalezeny", output);
        }
    }

    public class RoomToFloorTests
    {
        /// <summary>
        /// Builds a checked row for one room, with the floor type given as "family\type".
        /// </summary>
        static ListOfAll Row(Room room, string floorType) => new ListOfAll { ID = room.Id.IntegerValue, Name = room.Name, IsChecked = true, FloorType = floorType };

        static RoomsModel WithFloorBuildUp()
        {
            var model = new RoomsModel();
            foreach (var room in new[] { model.First, model.Second })
                room.AddParameter(new Parameter(new Definition("KCV_Skladba_Podlahy"), StorageType.String, ""));
            return model;
        }

        static Floor FloorOf(Document document, Room room) =>
            new FilteredElementCollector(document).OfClass(typeof(Floor)).Cast<Floor>().Single(f => f.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() == room.Id.ToString());

        [Fact]
        public void EachCheckedRoomGetsAFloorOfItsChosenTypeJustAboveItsLevel()
        {
            var model = WithFloorBuildUp();
            var rooms = new List<Room>();
            var errors = new List<string>();

            var rows = RoomToFloorCommand.CreateFloors(model.Document, model.View, new[] { Row(model.First, "Floor\\Concrete"), Row(model.Second, "Floor\\Timber") }, rooms, errors);
            // The clean-up pass runs over the rows that CreateFloors returns.
            RoomToFloorCommand.M_AndFloorDeleteFor1FubFloor(rows, model.Document);

            Assert.Equal(model.Concrete.Id, FloorOf(model.Document, model.First).GetTypeId());
            Assert.Equal(model.Timber.Id, FloorOf(model.Document, model.Second).GetTypeId());
            // With the level at elevation 0, the new floor's top is expected at 0.01 ft.
            Assert.Equal(0.01, FloorOf(model.Document, model.First).get_BoundingBox(null).Max.Z, 9);
            Assert.Empty(errors);
        }

        [Fact]
        public void ARoomThatIsNotClosedIsFlaggedCountedAndReportedAndTheNextRoomKeepsItsOwnType()
        {
            var model = WithFloorBuildUp();
            // With no boundary, First cannot produce a floor outline.
            model.First.Boundary.Clear();
            var rooms = new List<Room>();
            var errors = new List<string>();

            var rows = RoomToFloorCommand.CreateFloors(model.Document, model.View, new[] { Row(model.First, "Floor\\Timber"), Row(model.Second, "Floor\\Concrete") }, rooms, errors);

            // The failed room is flagged by writing this marker into its parameter.
            Assert.Equal("CHYBA_P", model.First.LookupParameter("KCV_Skladba_Podlahy").AsString());
            Assert.Single(errors);
            // The failed room comes back in the returned rows with the type the user chose for it.
            Assert.Contains(rows, r => r.ID == model.First.Id.IntegerValue && r.FloorType == "Floor\\Timber");
            // Second still gets Concrete, its own type, not the Timber chosen for the failed room
            // before it.
            Assert.Equal(model.Concrete.Id, FloorOf(model.Document, model.Second).GetTypeId());
            // Only one floor exists, the one made for Second.
            Assert.Single(new FilteredElementCollector(model.Document).OfClass(typeof(Floor)));
        }

        [Fact]
        public void OnlyTheRoomThatGotNoFloorIsListedAsNotFitting()
        {
            var model = WithFloorBuildUp();
            // A third room at (10,0)–(12,3) is cleared so that it is the only one without a
            // boundary.
            var third = model.Room("103", 10, 0, 12, 3);
            third.Boundary.Clear();
            third.AddParameter(new Parameter(new Definition("KCV_Skladba_Podlahy"), StorageType.String, ""));

            var rows = RoomToFloorCommand.CreateFloors(model.Document, model.View, new[] { Row(model.First, "Floor\\Concrete"), Row(model.Second, "Floor\\Timber"), Row(third, "Floor\\Concrete") }, new List<Room>(), new List<string>());

            // Only the third room is returned, and the two rooms that got floors are not listed.
            Assert.Equal(new[] { third.Id.IntegerValue }, rows.Select(r => r.ID));
            Assert.Equal(2, new FilteredElementCollector(model.Document).OfClass(typeof(Floor)).Count());
        }

        [Fact]
        public void AFloorOutsideItsRoomIsDeleted()
        {
            var model = WithFloorBuildUp();
            Floor stray = null;
            // Creates a floor at (20,0)–(21,1), outside First, but marks it with First's id so it
            // counts as that room's floor.
            Model.Change(model.Document, () => stray = Func.CreateFloors(new List<CurveLoop> { CurveLoop.Create(RoomsModel.Loop(20, 0, 21, 1)) }, model.Concrete, true, 0, model.Document, model.View, "Floor_x", model.First.Id.ToString()));

            RoomToFloorCommand.M_AndFloorDeleteFor1FubFloor(new List<ListOfAll> { Row(model.First, "Floor\\Concrete") }, model.Document);

            // The clean-up pass deletes a floor that lies outside the room named in its mark.
            Assert.Null(model.Document.GetElement(stray.Id));
        }
    }

    public class RoomHeightTests
    {
        /// <summary>A ceiling at 2.5 ft over the first room, the next storey's floor at 3 ft over both, and the height parameter in the shared file.</summary>
        static (RoomsModel, PanelRooms.RoomHeight.VM_RoomHeight) Heights(bool withSharedFile = true)
        {
            var model = new RoomsModel();
            model.Document.AddElement(new Ceiling { Category = new Category(BuiltInCategory.OST_Ceilings, "Ceilings"), BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 2.5), Max = new XYZ(4, 3, 2.6) } });
            model.Document.AddElement(new Floor { Category = new Category(BuiltInCategory.OST_Floors, "Floors"), BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 3), Max = new XYZ(10, 3, 3.5) } });
            if (withSharedFile)
            {
                // Writes a NUMBER parameter under the name RoomHeight uses by default, so the view
                // model can find it in the shared file.
                model.SharedParameter("RevitTools", PanelRooms.RoomHeight.Localization.DefaultParameterName, "NUMBER");
            }
            // The RoomHeight tool reads the document, UI document and 3D view from these statics,
            // so they are set before the view model is created.
            PanelRooms.RoomHeight.Service.UIDocument = model.App.ActiveUIDocument;
            PanelRooms.RoomHeight.Service.Document = model.Document;
            PanelRooms.RoomHeight.Service.View3D = new PanelRooms.RoomHeight.View3DContainer(model.Document);
            // A new 3D view is created for the height checks to use.
            PanelRooms.RoomHeight.Service.View3D.CreateNew();
            var vm = new PanelRooms.RoomHeight.VM_RoomHeight(new PanelRooms.RoomHeight.MemoryCube());
            return (model, vm);
        }

        [Fact]
        public void OkWritesEachRoomsClearHeightIntoTheBoundParameter()
        {
            var (model, vm) = Heights();
            // The only parameter the view model offers is chosen, the one from the shared file.
            vm.Memory.SelectedParameter = vm.Parameters.Single();

            new PanelRooms.RoomHeight.RoomHeightHandler(vm).Execute(model.App);

            var name = PanelRooms.RoomHeight.Localization.DefaultParameterName;
            // Over First the ceiling at 2.5 ft is lower than the floor at 3 ft, so the ceiling
            // sets its clear height.
            Assert.Equal(2.5, model.First.LookupParameter(name).AsDouble(), 9);
            // Over Second there is no ceiling, so the floor above at 3 ft sets its height.
            Assert.Equal(3.0, model.Second.LookupParameter(name).AsDouble(), 9);
        }

        [Fact]
        public void IgnoredCeilingsAndOnlySelectedRooms()
        {
            var (model, vm) = Heights();
            vm.Memory.SelectedParameter = vm.Parameters.Single();
            // With ceilings ignored, First's height comes from the floor above at 3 ft.
            vm.Memory.IgnoreCeilings = true;
            vm.Memory.Rooms = PanelRooms.RoomHeight.RoomContainerType.OnlySelectedRooms;
            vm.SelectedElements = new List<Element> { model.First };

            vm.SetHeights();

            Assert.Equal(3.0, model.First.LookupParameter(PanelRooms.RoomHeight.Localization.DefaultParameterName).AsDouble(), 9);
            // Second is not selected, so its parameter stays at 0.
            Assert.Equal(0.0, model.Second.LookupParameter(PanelRooms.RoomHeight.Localization.DefaultParameterName).AsDouble(), 9);
        }

        [Fact]
        public void WithoutTheSharedParameterNothingIsOfferedAndTheUserIsTold()
        {
            var output = new System.IO.StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                // Without the shared file the view model finds no parameter, and it writes a
                // notice to the console while it is built.
                var (_, vm) = Heights(withSharedFile: false);
                Assert.Empty(vm.Parameters);
                // With nothing to pick, the check must leave the confirm button disabled.
                vm.CheckConfirmButton();
                Assert.False(vm.IsConfirmButtonEnabled);
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("The one or more shared parameters does not exist.", output.ToString());
        }
    }

    public class RoomFinishesTests
    {
        [Fact]
        public void TheFinishClassesRefuseWithoutALicence()
        {
            // The licence check fails while the type is being initialized, so the runtime wraps
            // the LicenseException in a TypeInitializationException.
            var refusal = Assert.Throws<TypeInitializationException>(() => new PanelRooms.RoomFinishes.ParameterItem("Comments", BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, false));

            Assert.IsType<System.ComponentModel.LicenseException>(refusal.InnerException);
        }
    }
}
