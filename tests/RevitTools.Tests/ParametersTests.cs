using System;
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
    }
}
