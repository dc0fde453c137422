using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.PanelRooms.RoomFinishes;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>The finishes job's parts outside its licence-checked room classes, on the rooms model.</summary>
    public class RoomFinishesFrameworkTests
    {
        [Fact]
        public void RoomsComeFromTheDocumentOrFromTheView()
        {
            var model = new RoomsModel();
            // The second room is hidden only in the view, so the document still returns it.
            Model.Change(model.Document, () => model.View.HideElements(new[] { model.Second.Id }));

            var inDocument = DocumentTools.GetElementsOfTypeInDocument(model.Document, typeof(Element), BuiltInCategory.OST_Rooms);
            var inView = DocumentTools.GetElementsInView(model.View, BuiltInCategory.OST_Rooms);

            Assert.Equal(new[] { model.First.Id, model.Second.Id }, inDocument.Select(e => e.Id));
            Assert.Equal(new[] { model.First.Id }, inView.Select(e => e.Id));
        }

        [Fact]
        public void TheMemoryKeepsSettingsPerCommandAndWritesItsLog()
        {
            var model = new RoomsModel();
            var memory = new MemoryCube("Room finishes test", "Finishes.Test", model.App, false, MemorySettings.Parameter1, MemorySettings.Parameter2);
            // Registered before the first Get, so the local setting has its default of false.
            SettingsHandler.RegisterSetting(SettingLocal.KeepWindowAlive, false);

            // Defaults before any Set: a tab separator, and -1 for a parameter never chosen.
            Assert.Equal("\t", memory.Get(SettingString.Separator));
            Assert.Equal(-1, memory.Get(SettingInt.Parameter1));
            Assert.False(memory.Get(SettingLocal.KeepWindowAlive));

            memory.Set(SettingString.Separator, "; ");
            memory.Debug.AddLog("Failed initializing rooms");

            // A new MemoryCube under the same key "Finishes.Test" reads back the stored value;
            // another key still gets the default.
            Assert.Equal("; ", new MemoryCube("Room finishes test", "Finishes.Test", model.App, false, MemorySettings.Parameter1, MemorySettings.Parameter2).Get(SettingString.Separator));
            Assert.Equal("\t", new MemoryCube("Room finishes test", "Finishes.Other", model.App, false, MemorySettings.Parameter1, MemorySettings.Parameter2).Get(SettingString.Separator));
            // The log holds exactly this one entry, which ends with the message.
            Assert.EndsWith("Failed initializing rooms", File.ReadAllLines(memory.GetLogEvent("Room finishes test")).Single());
        }
    }
}
