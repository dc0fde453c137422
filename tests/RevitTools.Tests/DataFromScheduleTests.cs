using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelLegends.GetDataFromSchedule;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// A door schedule over three doors of two types, a legend (scale 100) whose one component is
    /// 3 by 7 feet, and a title block that holds one such legend on a sheet.
    /// </summary>
    class DataFromScheduleModel
    {
        public Document Document;
        public UIApplication App;
        public FamilySymbol Narrow, Wide, TitleBlock;
        public ViewSchedule Schedule = new ViewSchedule { Name = "Door Schedule" };
        public View Legend = new View { ViewType = ViewType.Legend, Name = "Legend" };
        public Element Component;

        public DataFromScheduleModel()
        {
            var doors = new Category(BuiltInCategory.OST_Doors, "Doors");
            Narrow = new FamilySymbol { Name = "Door 900", Category = doors };
            Wide = new FamilySymbol { Name = "Door 1200", Category = doors };
            TitleBlock = new FamilySymbol { Name = "A4", Category = new Category(BuiltInCategory.OST_TitleBlocks, "Title Blocks") };
            // The sheet size is in feet. Each viewport's top is expected at this height, 0.1.
            TitleBlock.AddParameter(new Parameter(new Definition("Sheet Width", BuiltInParameter.SHEET_WIDTH), StorageType.Double, 0.05));
            TitleBlock.AddParameter(new Parameter(new Definition("Sheet Height", BuiltInParameter.SHEET_HEIGHT), StorageType.Double, 0.1));
            Component = new Element { Category = new Category(BuiltInCategory.OST_LegendComponents, "Legend Components"), BoundingBox = new BoundingBoxXYZ { Max = new XYZ(3, 7, 0) } };
            // The template component points at no type. The test checks that it stays so and that
            // only the copies get the door types.
            Component.AddParameter(new Parameter(new Definition("Component Type", BuiltInParameter.LEGEND_COMPONENT), StorageType.ElementId, ElementId.InvalidElementId));
            // This is Front here, so the copies' floor-plan view shows that the command sets the
            // view rather than copying it.
            Component.AddParameter(new Parameter(new Definition("View", BuiltInParameter.LEGEND_COMPONENT_VIEW), StorageType.Integer, (int)ViewTypes.Front));
            var noteType = new TextNoteType { Name = "2.5 mm" };
            Document = Model.Document(Schedule, Narrow, Wide, TitleBlock, noteType, new DimensionType { Name = "Linear" }, Legend, Component);
            // Narrow is listed twice: three doors but two types, so exactly two legends are
            // expected, Narrow's first.
            foreach (var type in new[] { Narrow, Narrow, Wide })
                Document.AddElement(new FamilyInstance { Name = type.Name, Category = doors, TypeId = type.Id });
            Component.OwnerViewId = Legend.Id;
            Schedule.Definition.CategoryId = doors.Id;
            // This gives the document a default text note type. Each legend's note is expected to
            // hold its door type's name.
            Document.SetDefaultElementTypeId(ElementTypeGroup.TextNoteType, noteType.Id);
            App = Model.App(Document);
        }

        public T[] All<T>() => new FilteredElementCollector(Document).OfClass(typeof(T)).ToElements().OfType<T>().ToArray();
    }

    public class DataFromScheduleTests
    {
        [Fact]
        public void DataFromScheduleMakesALegendPerTypeOnSheetsAndASheetWithTheSchedule()
        {
            var model = new DataFromScheduleModel();

            Assert.Equal(Result.Succeeded, Model.Run(new DataFromScheduleCommand(), model.App).result);

            var legends = model.All<View>().Where(v => v.ViewType == ViewType.Legend && v != model.Legend).ToArray();
            Assert.Equal(2, legends.Length);
            foreach (var (legend, type) in legends.Zip(new[] { model.Narrow, model.Wide }, (l, t) => (l, t)))
            {
                var component = model.Document.GetElement(new FilteredElementCollector(model.Document).OfCategory(BuiltInCategory.OST_LegendComponents).ToElements().Single(e => e.OwnerViewId == legend.Id).Id);
                Assert.Equal(type.Id, component.get_Parameter(BuiltInParameter.LEGEND_COMPONENT).AsElementId());
                Assert.Equal((int)ViewTypes.FloorPlan, component.get_Parameter(BuiltInParameter.LEGEND_COMPONENT_VIEW).AsInteger());
                Assert.Equal(type.Name, model.All<TextNote>().Single(n => n.OwnerViewId == legend.Id).Text);
                // 3 is the component's width: its box runs from 0 to 3 along X.
                Assert.Equal(3, model.All<Dimension>().Single(d => d.OwnerViewId == legend.Id).Value.Value, 6);
            }
            Assert.Equal(ElementId.InvalidElementId, model.Component.get_Parameter(BuiltInParameter.LEGEND_COMPONENT).AsElementId());

            // One legend fills the title block, so the two legends take two sheets, each at its top;
            // the sheet that measured them is gone.
            var sheets = model.All<ViewSheet>();
            // Two sheets hold the legends and a third holds the schedule, each with its own title
            // block.
            Assert.Equal(3, sheets.Length);
            Assert.Equal(3, new FilteredElementCollector(model.Document).OfCategory(BuiltInCategory.OST_TitleBlocks).OfClass(typeof(FamilyInstance)).Count());
            var viewports = model.All<Viewport>();
            Assert.Equal(new[] { legends[0].Id, legends[1].Id }, viewports.Select(v => v.ViewId));
            Assert.NotEqual(viewports[0].SheetId, viewports[1].SheetId);
            Assert.All(viewports, v => Assert.Equal(0.1, v.GetBoxOutline().MaximumPoint.Y, 6));
            Assert.All(sheets.Take(2), s => Assert.Equal("Door Schedule", s.Name));
            var scheduleOnSheet = model.All<ScheduleSheetInstance>().Single();
            Assert.Equal(model.Schedule.Id, scheduleOnSheet.ScheduleId);
            Assert.Equal(sheets[2].Id, scheduleOnSheet.OwnerViewId);
        }

        [Fact]
        public void DataFromScheduleIsCancelledWithoutAScheduleOrALegendComponent()
        {
            var model = new DataFromScheduleModel();
            // With the legend active rather than the schedule, the command is cancelled.
            model.Document.ActiveView = model.Legend;
            Assert.Equal(Result.Cancelled, Model.Run(new DataFromScheduleCommand(), model.App).result);

            model = new DataFromScheduleModel();
            // Without a legend component there is nothing to copy, and no sheet may be left
            // behind.
            Model.Change(model.Document, () => model.Document.Delete(model.Component.Id));
            Assert.Equal(Result.Cancelled, Model.Run(new DataFromScheduleCommand(), model.App).result);
            Assert.Empty(model.All<ViewSheet>());
        }
    }
}
