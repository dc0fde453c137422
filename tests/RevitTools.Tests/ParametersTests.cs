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

        public static readonly Category Furniture = new Category(BuiltInCategory.OST_GenericModel, "Generic Models");

        public ParametersModel()
        {
            Office = Room("Office", "101", 0);
            Kitchen = Room("Kitchen", "102", 10);
            Chair = Instance("Chair", new XYZ(2, 2, 0));
            Table = Instance("Table", new XYZ(12, 3, 0));
            Lamp = Instance("Lamp", new XYZ(30, 3, 0));
            Document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, Office, Kitchen, Chair, Table, Lamp);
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
}
