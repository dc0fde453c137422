using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace RevitTools.Tests
{
    public class LinkCheckerTests
    {
        /// <summary>
        /// Builds a link whose reference keeps savedPath as written under pathType, with path as
        /// the resolved file on disk.
        /// </summary>
        static RevitLinkType Link(string path, PathType pathType, string savedPath) =>
            new RevitLinkType(new ExternalFileReference(ModelPathUtils.ConvertUserVisiblePathToModelPath(savedPath), pathType,
                ExternalFileReferenceType.RevitLink, ModelPathUtils.ConvertUserVisiblePathToModelPath(path)));

        [Fact]
        public void ChangedLinkedFileIsReloadedAndReportedTheOtherNot()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var pathA = Path.Combine(folder, "A.rvt");
            var pathB = Path.Combine(folder, "B.rvt");
            File.WriteAllText(pathA, "A");
            File.WriteAllText(pathB, "B");
            var linkA = Link(pathA, PathType.Absolute, pathA);
            var linkB = Link(pathB, PathType.Relative, "B.rvt");
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, linkA, linkB);
            // The host sits in the same folder, so the relative "B.rvt" resolves to pathB, which
            // the output must name in full.
            document.PathName = Path.Combine(folder, "Host.rvt");
            document.AddElement(new ProjectInfo()).AddParameter(new Parameter(new Definition("Address_Number"), StorageType.String, "P-17"));
            ExternalEvent.Application = Model.App(document);
            var output = new StringWriter();
            var stdout = Console.Out;
            // Synchronized because the checker may write from another thread while the loop below
            // reads the buffer.
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                // The first Toggle starts checking and returns true; the second Toggle, in the
                // finally block, stops it.
                Assert.True(PanelProject.LinkChecker.Service.Toggle(document));

                File.WriteAllText(pathB, "B changed");
                // The file time is moved a minute ahead so it differs from the time B had when
                // checking started.
                File.SetLastWriteTimeUtc(pathB, DateTime.UtcNow.AddMinutes(1));
                // Polls at most 200 × 50 ms = 10 s for the report.
                for (int i = 0; i < 200 && !output.ToString().Contains("RESULT"); i++)
                    Thread.Sleep(50);
            }
            finally
            {
                Console.SetOut(stdout);
                // Checking stops before the folder is deleted, so nothing is checking while the
                // files go.
                PanelProject.LinkChecker.Service.Toggle(document);
                Directory.Delete(folder, true);
            }

            // The write and the new file time may reach the watcher as two changes, each reloading B.
            Assert.Equal(0, linkA.ReloadCount);
            Assert.True(linkB.ReloadCount >= 1);
            Assert.Contains($"EXTERNAL FILE: {pathB}\n", output.ToString());
            Assert.Contains("PROJECT ID: P-17\n", output.ToString());
            Assert.Contains("RESULT: LinkLoaded", output.ToString());
            // A is absolute and never changed, so it is neither reloaded nor named.
            Assert.DoesNotContain(pathA, output.ToString());
        }
    }

    public class LevelManagerTests
    {
        [Fact]
        public void LevelIsReplacedOnTheElementsThatUseIt()
        {
            var ground = new Level { Name = "00", Elevation = 0 };
            var first = new Level { Name = "01", Elevation = 3 };
            var wall = new Element { Name = "Wall" };
            var column = new Element { Name = "Column" };
            var door = new Element { Name = "Door" };
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, ground, first, wall, column, door);
            var wallBase = wall.AddParameter(new Parameter(new Definition("Base Constraint"), StorageType.ElementId, ground.Id));
            var columnBase = column.AddParameter(new Parameter(new Definition("Base Level"), StorageType.ElementId, ground.Id));
            var columnTop = column.AddParameter(new Parameter(new Definition("Top Level"), StorageType.ElementId, first.Id));
            // Read-only, so the door keeps the ground level and is left out of the changed list.
            var doorLevel = door.AddParameter(new Parameter(new Definition("Level"), StorageType.ElementId, ground.Id) { IsReadOnly = true });

            var changed = PanelProject.LevelManager.Service.ReplaceLevel(document, ground, first);

            // The column is listed once although it has two level parameters; its top already
            // pointed at first.
            Assert.Equal(new[] { wall, column }, changed);
            Assert.Equal(new[] { first.Id, first.Id, first.Id, ground.Id },
                new[] { wallBase, columnBase, columnTop, doorLevel }.Select(p => p.AsElementId()));
        }
    }
}
