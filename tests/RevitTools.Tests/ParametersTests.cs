using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// The Parameters panel's model: two rooms side by side, three instances (two in the rooms, one
    /// outside), each with the text parameters the jobs write.
    /// </summary>
    class ParametersModel
    {
        public Document Document;
        public UIApplication App;
        public Room Office, Kitchen;
        public FamilyInstance Chair, Table, Lamp;
        public Floor Floor, Terrace;
        public Opening Opening;
        public ShaftOpening Shaft;

        public static readonly Category Furniture = new Category(BuiltInCategory.OST_GenericModel, "Generic Models");

        public ParametersModel()
        {
            Office = Room("Office", "101", 0);
            Kitchen = Room("Kitchen", "102", 10);
            Chair = Instance("Chair", new XYZ(2, 2, 0));
            Table = Instance("Table", new XYZ(12, 3, 0));
            Lamp = Instance("Lamp", new XYZ(30, 3, 0));
            Floor = NewFloor(40);
            Terrace = NewFloor(12);
            // A rectangular opening of 2 x 1 (6 around) and a shaft of 1 x 1 (4 around) in the floor.
            Opening = new Opening { Host = Floor, IsRectBoundary = true, BoundaryRect = new[] { new XYZ(1, 1, 0), new XYZ(3, 2, 0) } };
            Shaft = new ShaftOpening { Host = Floor };
            var corners = new[] { new XYZ(5, 5, 0), new XYZ(6, 5, 0), new XYZ(6, 6, 0), new XYZ(5, 6, 0) };
            for (int i = 0; i < 4; i++)
                Shaft.BoundaryCurves.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
            Document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, Office, Kitchen, Chair, Table, Lamp, Floor, Terrace, Opening, Shaft);
            App = Model.App(Document);
        }

        static Room Room(string name, string number, double x)
        {
            var room = new Room { Name = name, Number = number, Category = new Category(BuiltInCategory.OST_Rooms, "Rooms") };
            room.BoundingBox = new BoundingBoxXYZ { Min = new XYZ(x, 0, 0), Max = new XYZ(x + 10, 10, 3) };
            room.AddParameter(new Parameter(new Definition("Name", BuiltInParameter.ROOM_NAME), StorageType.String, name));
            room.AddParameter(new Parameter(new Definition("Number", BuiltInParameter.ROOM_NUMBER), StorageType.String, number));
            return room;
        }

        static Floor NewFloor(double perimeter)
        {
            var floor = new Floor { Category = new Category(BuiltInCategory.OST_Floors, "Floors") };
            floor.AddParameter(new Parameter(new Definition("Perimeter", BuiltInParameter.HOST_PERIMETER_COMPUTED), StorageType.Double, perimeter) { IsReadOnly = true });
            floor.AddParameter(new Parameter(new Definition("Net Perimeter"), StorageType.Double));
            return floor;
        }

        static FamilyInstance Instance(string name, XYZ point)
        {
            var instance = new FamilyInstance { Name = name, Category = Furniture, Location = new LocationPoint(point) };
            instance.AddParameter(new Parameter(new Definition("Room"), StorageType.String));
            instance.AddParameter(new Parameter(new Definition("Space"), StorageType.String));
            return instance;
        }
    }

    public class ItemPlacementTests
    {
        /// <summary>
        /// The command's memory and the helpers that read the rooms register with the licence client,
        /// which refuses: the command stops at its start (its dialog is WPF; followed in the code).
        /// </summary>
        [Fact]
        public void WithoutLicenceTheMemoryAndTheRoomLookupAreRefused()
        {
            var model = new ParametersModel();

            var memory = Assert.Throws<TypeInitializationException>(() => new PanelParameters.ItemPlacement.MemoryCube());
            var lookup = Assert.Throws<TypeInitializationException>(() => PanelParameters.ItemPlacement.Extensions.GetParameterValue(model.Office, BuiltInParameter.ROOM_NAME));

            Assert.IsType<LicenseException>(memory.InnerException);
            Assert.IsType<LicenseException>(lookup.InnerException);
        }

        /// <summary>The labelling updater is active only when its registration and trigger took.</summary>
        [Fact]
        public void AnUpdaterWhoseRegistrationFailsIsNotActive()
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var first = new PanelParameters.ItemPlacement.ParameterUpdater(model.App.ActiveAddInId, model.Document);
            var second = new PanelParameters.ItemPlacement.ParameterUpdater(model.App.ActiveAddInId, model.Document);
            first.ElementsToWatch.Add(model.Chair.Id);

            first.EnableUpdater();
            second.EnableUpdater();
            UpdaterRegistry.Reset();

            Assert.True(first.IsActive);
            Assert.False(second.IsActive);
        }
    }

    public class FloorPerimeterTests
    {
        static void Write(ParametersModel model, PanelParameters.FloorPerimeter.VM_FloorPerimeter viewModel)
        {
            Model.Change(model.Document, () =>
            {
                foreach (var floor in viewModel.GetElements())
                    new PanelParameters.FloorPerimeter.FloorContainer(floor).SetPerimeterValue(viewModel.GetParameter());
            });
        }

        /// <summary>
        /// What Service.RunProcess does once the dialog (WPF) is confirmed with its defaults: all floors,
        /// the first writable length parameter.
        /// </summary>
        [Fact]
        public void EachFloorGetsItsPerimeterLessOpeningsAndShaftsInFeet()
        {
            var model = new ParametersModel();
            var viewModel = new PanelParameters.FloorPerimeter.VM_FloorPerimeter(model.App.ActiveUIDocument);

            Write(model, viewModel);

            Assert.Equal("Net Perimeter", viewModel.GetParameter());
            Assert.Equal(40 - 6 - 4, model.Floor.LookupParameter("Net Perimeter").AsDouble(), 9);
            Assert.Equal(12, model.Terrace.LookupParameter("Net Perimeter").AsDouble(), 9);
        }

        [Fact]
        public void OnlySelectedFloorsAreWrittenAndReadOnlyParametersAreReported()
        {
            var model = new ParametersModel();
            model.App.ActiveUIDocument.Selection.SetElementIds(new[] { model.Terrace.Id, model.Chair.Id });
            var viewModel = new PanelParameters.FloorPerimeter.VM_FloorPerimeter(model.App.ActiveUIDocument) { AllFloorsChecked = false, OnlySelectedFloorsChecked = true };
            PanelParameters.FloorPerimeter.Command.WarningBuilder = new PanelParameters.FloorPerimeter.WarningBuilder();

            Write(model, viewModel);
            viewModel.SelectedParameter = "Perimeter";
            Write(model, viewModel);

            Assert.Equal(new[] { model.Terrace.Id }, viewModel.GetElements().Select(e => e.Id));
            Assert.Equal(12, model.Terrace.LookupParameter("Net Perimeter").AsDouble(), 9);
            Assert.False(model.Floor.LookupParameter("Net Perimeter").HasValue);
            Assert.Single(PanelParameters.FloorPerimeter.Command.WarningBuilder.ParametersFailedToSet);
        }

        /// <summary>
        /// Service.RunProcess with "Create new" and a name: the parameter is created for the floors first.
        /// </summary>
        [Fact]
        public void ANewParameterIsCreatedForTheFloorsAndEachGetsItsPerimeter()
        {
            var model = new ParametersModel();
            var viewModel = new PanelParameters.FloorPerimeter.VM_FloorPerimeter(model.App.ActiveUIDocument) { ExistingParameterChecked = false, NewParameterChecked = true, NewParameterText = "Floor Perimeter" };

            Model.Change(model.Document, viewModel.CreateParameter);
            Write(model, viewModel);

            Assert.Equal(40 - 6 - 4, model.Floor.LookupParameter("Floor Perimeter").AsDouble(), 9);
            Assert.Equal(12, model.Terrace.LookupParameter("Floor Perimeter").AsDouble(), 9);
            Assert.Null(model.Chair.LookupParameter("Floor Perimeter"));
        }
    }

    public class CoordinatesTests
    {
        /// <summary>
        /// The command and the classes that compute and write the coordinates validate their licence,
        /// which the licence client refuses: nothing runs (the rest is followed in the code).
        /// </summary>
        [Fact]
        public void WithoutLicenceTheCommandAndTheMapperAreRefused()
        {
            var model = new ParametersModel();

            var command = Assert.Throws<TypeInitializationException>(() => new PanelParameters.Coordinates.Command());
            var mapper = Assert.Throws<TypeInitializationException>(() => PanelParameters.Coordinates.CoordMapper.Create(model.Document));

            Assert.IsType<LicenseException>(command.InnerException);
            Assert.IsType<LicenseException>(mapper.InnerException);
        }
    }

    public class ElementIDTests
    {
        /// <summary>
        /// What the dialog (WPF) leads to with the updater checked: the document's updater gives every
        /// element added later its own id, as text or as a number.
        /// </summary>
        [Fact]
        public void TheUpdaterWritesTheIdOfEachAddedElement()
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var updater = new PanelParameters.ElementID.Updater.UpdaterContainer(model.App.ActiveAddInId, model.Document, "Element ID");
            updater.Register();
            var copy = new FamilyInstance { Category = ParametersModel.Furniture };
            copy.AddParameter(new Parameter(new Definition("Element ID"), StorageType.String, "1003"));
            var counted = new FamilyInstance { Category = ParametersModel.Furniture };
            counted.AddParameter(new Parameter(new Definition("Element ID"), StorageType.Integer));
            model.Document.AddElement(copy);
            model.Document.AddElement(counted);

            UpdaterRegistry.Changed(model.Document, new[] { copy.Id, counted.Id }, new ElementId[0]);

            Assert.Equal(copy.Id.ToString(), copy.LookupParameter("Element ID").AsString());
            Assert.Equal(counted.Id.IntegerValue, counted.LookupParameter("Element ID").AsInteger());
            updater.Unregister();
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId(), model.Document));
        }

        /// <summary>The dialog confirms only with a parameter name: an existing one or a new one.</summary>
        [Fact]
        public void ConfirmNeedsAParameterName()
        {
            var model = new ParametersModel();
            Model.Change(model.Document, () => model.Document.ParameterBindings.Insert(new Definition("Element ID"), new InstanceBinding(new CategorySet())));
            var viewModel = new PanelParameters.ElementID.VM_ElementID(model.Document);

            Assert.Equal("Element ID", viewModel.GetParameterName());
            Assert.True(viewModel.IsConfirmEnabled);
            viewModel.UseExistingParameter = false;
            Assert.False(viewModel.IsConfirmEnabled);
            viewModel.CreateNewParameter = true;
            Assert.Equal(viewModel.ParameterName, viewModel.GetParameterName());
            Assert.True(viewModel.IsConfirmEnabled);
        }
    }

    public class ElementLevelTests
    {
        /// <summary>A plumbing fixture on level "Planta 2", with an empty LEVEL text and a "Level Name"
        /// target, or a numeric one beside a LEVEL_ELEVATION parameter.</summary>
        static FamilyInstance Fixture(ParametersModel model, out Level level, bool numeric = false)
        {
            level = model.Document.AddElement(new Level { Name = "Planta 2", Elevation = 3, Category = new Category(BuiltInCategory.OST_Levels, "Levels") });
            var fixture = new FamilyInstance
            {
                Category = new Category(BuiltInCategory.OST_PlumbingFixtures, "Plumbing Fixtures"),
                BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 3), Max = new XYZ(1, 1, 4) }
            };
            fixture.AddParameter(new Parameter(new Definition("Level", BuiltInParameter.FAMILY_LEVEL_PARAM), StorageType.ElementId, level.Id));
            fixture.AddParameter(new Parameter(new Definition("LEVEL"), StorageType.String));
            fixture.AddParameter(new Parameter(new Definition("Level Name"), numeric ? StorageType.Double : StorageType.String));
            if (numeric)
                fixture.AddParameter(new Parameter(new Definition("LEVEL_ELEVATION"), StorageType.Double));
            return model.Document.AddElement(fixture);
        }

        static void WithLevelNames(Action test)
        {
            var settings = Properties.Settings.Default;
            settings.ParameterLevel = true;
            try { test(); }
            finally { settings.ParameterLevel = false; }
        }

        /// <summary>
        /// The updater registers before its triggers, fires for the categories it filters, and reads
        /// the level the fixture's level parameter holds as an element id.
        /// </summary>
        [Fact]
        public void TheUpdaterWritesTheLevelOfAChangedElement() => WithLevelNames(() =>
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var fixture = Fixture(model, out _);
            var updater = new PanelParameters.ElementLevel.Updater(model.App.ActiveAddInId, model.Document);

            Assert.True(updater.EnableUpdater(new PanelParameters.ElementLevel.ParameterProperties("Level Name")));
            UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { fixture.Id, model.Chair.Id });

            Assert.Equal("PLANTA2", fixture.LookupParameter("Level Name").AsString());
            Assert.True(updater.DisableUpdater());
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId(), model.Document));
        });

        /// <summary>
        /// With RoomingPlus set, the updater writes the level of an element without a Suffix
        /// parameter, also over an older level name; the dialog's run recreates the Suffix parameter
        /// within its own transaction.
        /// </summary>
        [Fact]
        public void RunsWithRoomingPlusWriteTheLevel() => WithLevelNames(() =>
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var fixture = Fixture(model, out _);
            var moved = Fixture(model, out _);
            Model.Change(model.Document, () => moved.LookupParameter("Level Name").Set("PLANTA1"));
            var updater = new PanelParameters.ElementLevel.Updater(model.App.ActiveAddInId, model.Document);
            Properties.Settings.Default.RoomingPlus = "#";
            try
            {
                updater.EnableUpdater(new PanelParameters.ElementLevel.ParameterProperties("Level Name"));
                UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { fixture.Id, moved.Id });
                updater.DisableUpdater();
                PanelParameters.ElementLevel.Database.Semantic.Document.Active = model.Document;
                var selection = new PanelParameters.ElementLevel.ElementCollection { Elements = new List<Element> { fixture }, CollectorType = PanelParameters.ElementLevel.CollectorType.SelectedElements };
                PanelParameters.Project.ParameterProcess.SetParameter(new PanelParameters.ElementLevel.ParameterProperties("Level Name"), selection, new TransactionGroup(model.Document));
            }
            finally
            {
                Properties.Settings.Default.RoomingPlus = "";
                updater.DisableUpdater();
            }

            Assert.Equal(new[] { "PLANTA2", "PLANTA2" }, new[] { fixture, moved }.Select(e => e.LookupParameter("Level Name").AsString()));
            Assert.True(PanelParameters.Project.ParameterProcess.CheckIfParameterExistsInProject("Level Name Suffix"));
        });

        /// <summary>
        /// Equipment placed without a host takes its own level; an electrical fixture without the
        /// reference level parameter reads the LEVEL text, and so does a rotatable terminal with nothing
        /// below it in a project without a 3D view; an empty LEVEL gives no level. Equipment without
        /// LEVEL takes its level's name, or, with level names off, nothing; a room without the target
        /// gets its LEVEL text. None stops the run.
        /// </summary>
        [Fact]
        public void ElementsWithoutAHostAReferenceLevelOrALevelTextAreWritten() => WithLevelNames(() =>
        {
            var model = new ParametersModel();
            Fixture(model, out Level level);
            FamilyInstance Instance(BuiltInCategory category, string levelText, bool withLevel = true)
            {
                var instance = new FamilyInstance { Category = new Category(category, category.ToString()), LevelId = level.Id, BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 3), Max = new XYZ(1, 1, 4) } };
                if (withLevel)
                    instance.AddParameter(new Parameter(new Definition("LEVEL"), StorageType.String, levelText));
                instance.AddParameter(new Parameter(new Definition("Level Name"), StorageType.String));
                return model.Document.AddElement(instance);
            }
            var equipment = Instance(BuiltInCategory.OST_MechanicalEquipment, null);
            var fixture = Instance(BuiltInCategory.OST_ElectricalFixtures, "Planta 2");
            var generic = Instance(BuiltInCategory.OST_GenericModel, null);
            var terminal = Instance(BuiltInCategory.OST_DuctTerminal, "Planta 2");
            terminal.CanRotate = true;
            var bare = Instance(BuiltInCategory.OST_MechanicalEquipment, null, withLevel: false);
            var room = model.Document.AddElement(new Room { Category = new Category(BuiltInCategory.OST_Rooms, "Rooms"), BoundingBox = bare.BoundingBox });
            room.AddParameter(new Parameter(new Definition("LEVEL"), StorageType.String, "Planta 2"));
            room.AddParameter(new Parameter(new Definition("LEVEL_ROOM"), StorageType.String));
            PanelParameters.ElementLevel.Database.Semantic.Document.Active = model.Document;
            var properties = new PanelParameters.ElementLevel.ParameterProperties { Definition = equipment.LookupParameter("Level Name").Definition };
            var selection = new PanelParameters.ElementLevel.ElementCollection { Elements = new List<Element> { equipment, fixture, generic, terminal, bare, room }, CollectorType = PanelParameters.ElementLevel.CollectorType.SelectedElements };

            PanelParameters.Project.ParameterProcess.SetParameter(properties, selection, new TransactionGroup(model.Document));

            Assert.Equal(new[] { "PLANTA2", "Planta 2", "GN", "Planta 2", "PLANTA2" }, new[] { equipment, fixture, generic, terminal, bare }.Select(e => e.LookupParameter("Level Name").AsString()));
            Assert.Equal("Planta 2", room.LookupParameter("LEVEL_ROOM").AsString());
            Properties.Settings.Default.ParameterLevel = false;
            selection.Elements = new List<Element> { bare };
            PanelParameters.Project.ParameterProcess.SetParameter(properties, selection, new TransactionGroup(model.Document));
            Assert.Equal("", bare.LookupParameter("Level Name").AsString());
        });

        /// <summary>
        /// What the dialog (WPF) runs on confirm, for the selection and an existing text or numeric
        /// parameter; and a new parameter, which the project gets bound from the shared parameter file.
        /// </summary>
        [Fact]
        public void TheDialogRunWritesTheSelectionAndCreatesNewParameters() => WithLevelNames(() =>
        {
            var model = new ParametersModel();
            var fixture = Fixture(model, out _);
            var numeric = Fixture(model, out _, numeric: true);
            PanelParameters.ElementLevel.Database.Semantic.Document.Active = model.Document;
            var properties = new PanelParameters.ElementLevel.ParameterProperties { Definition = fixture.LookupParameter("Level Name").Definition };
            var selection = new PanelParameters.ElementLevel.ElementCollection { Elements = new List<Element> { fixture, numeric, model.Chair }, CollectorType = PanelParameters.ElementLevel.CollectorType.SelectedElements };

            PanelParameters.Project.ParameterProcess.SetParameter(properties, selection, new TransactionGroup(model.Document));
            var created = new PanelParameters.ElementLevel.ParameterProperties { Name = "Ebene", CreateAsInstance = true };
            model.Document.Settings.Categories.Add(ParametersModel.Furniture);
            Assert.False(PanelParameters.Project.ParameterProcess.CheckIfParameterExistsInProject("Ebene"));
            Assert.True(PanelParameters.Project.ParameterProcess.AddParameterToProject(created, new TransactionGroup(model.Document)));

            Assert.Equal("PLANTA2", fixture.LookupParameter("Level Name").AsString());
            // The number of the level name, 2, in metres.
            Assert.Equal(2 / 0.3048, numeric.LookupParameter("LEVEL_ELEVATION").AsDouble(), 9);
            Assert.Null(model.Chair.LookupParameter("Level Name"));
            Assert.True(PanelParameters.Project.ParameterProcess.CheckIfParameterExistsInProject("Ebene"));
            var binding = Assert.IsType<InstanceBinding>(model.Document.ParameterBindings.get_Item(created.Definition));
            Assert.True(binding.Categories.Contains(ParametersModel.Furniture));
        });
    }

    public class DoorsTests
    {
        /// <summary>A single door at (x,5) whose leaf swings about a hinge at the given x, its swing
        /// drawn in the door's own geometry or inside its family's instance geometry.</summary>
        static FamilyInstance Door(Document document, Level level, double hingeX, double x = 5, bool wrapped = false)
        {
            var doors = new Category(BuiltInCategory.OST_Doors, "Doors");
            var swing = Arc.Create(new XYZ(hingeX, 5, 0), 1, 0, Math.PI / 2, XYZ.BasisX, XYZ.BasisY);
            var leaf = new FamilyInstance { Category = doors, Location = new LocationPoint(new XYZ(x, 5, 0)) };
            leaf.Geometry.Add(swing);
            document.AddElement(leaf);
            var door = new FamilyInstance
            {
                Category = doors,
                Location = new LocationPoint(new XYZ(x, 5, 0)),
                LevelId = level.Id,
                BoundingBox = new BoundingBoxXYZ { Min = new XYZ(x - 1, 4, 0), Max = new XYZ(x + 1, 6, 2) }
            };
            door.Geometry.Add(wrapped ? new GeometryInstance { Geometry = { swing } } : swing);
            door.SubComponentIds.Add(leaf.Id);
            door.AddParameter(new Parameter(new Definition("Comments", BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS), StorageType.String));
            return document.AddElement(door);
        }

        /// <summary>
        /// The command switches the updater on (and keeps the switch in the document); a changed door
        /// then gets the marker of the side its hinge is on, with no dialog, also in a project without
        /// a level of the default name; a second click switches it off.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheSwitchedOnUpdaterMarksEachDoorsSwing(bool levelOfDefaultName)
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var level = new Level { Name = "00", Category = new Category(BuiltInCategory.OST_Levels, "Levels") };
            level.AddParameter(new Parameter(new Definition("Name", BuiltInParameter.DATUM_TEXT), StorageType.String, levelOfDefaultName ? PanelParameters.Doors.DatasetDoors.DefaultActiveViewLevelName : "00"));
            model.Document.AddElement(level);
            var right = Door(model.Document, level, 4.5);
            var left = Door(model.Document, level, 5.5, wrapped: true);

            var (result, _) = Model.Run(new PanelParameters.Doors.Command(), model.App);
            var shown = new System.IO.StringWriter();
            var output = Console.Out;
            Console.SetOut(shown);
            try { UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { right.Id, left.Id }); }
            finally { Console.SetOut(output); }

            Assert.Equal(Result.Succeeded, result);
            Assert.DoesNotContain($"[TaskDialog] {PanelParameters.Doors.Updater.Name}:", shown.ToString());
            Assert.Equal("--------->", right.LookupParameter("Comments").AsString());
            Assert.Equal("<---------", left.LookupParameter("Comments").AsString());
            var storage = new FilteredElementCollector(model.Document).OfClass(typeof(Autodesk.Revit.DB.ExtensibleStorage.DataStorage)).Single();
            Assert.True(storage.GetEntity(PanelParameters.Doors.SchemaProxy.DatasetDoors).Get<bool>("Activity", null));

            Model.Run(new PanelParameters.Doors.Command(), model.App);
            Model.Change(model.Document, () => right.LookupParameter("Comments").Set(""));
            UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { right.Id });

            Assert.Equal("", right.LookupParameter("Comments").AsString());
            Assert.False(storage.GetEntity(PanelParameters.Doors.SchemaProxy.DatasetDoors).Get<bool>("Activity", null));
        }

        /// <summary>A hinge a hair left of x = 0 (its text is -1E-07) is still on the right of a door at 0.5,
        /// and so is a hinge left of a door at negative x.</summary>
        [Fact]
        public void AHingeJustBelowZeroKeepsItsSide()
        {
            UpdaterRegistry.Reset();
            var model = new ParametersModel();
            var level = model.Document.AddElement(new Level { Name = "00", Category = new Category(BuiltInCategory.OST_Levels, "Levels") });
            level.AddParameter(new Parameter(new Definition("Name", BuiltInParameter.DATUM_TEXT), StorageType.String, "00"));
            var door = Door(model.Document, level, -1e-7, 0.5);
            var west = Door(model.Document, level, -5.5, -5);

            Model.Run(new PanelParameters.Doors.Command(), model.App);
            UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { door.Id, west.Id });

            Assert.Equal("--------->", door.LookupParameter("Comments").AsString());
            Assert.Equal("--------->", west.LookupParameter("Comments").AsString());
        }
    }
}
