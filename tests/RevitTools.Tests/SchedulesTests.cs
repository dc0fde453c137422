/*
 * Exercises the schedule export to Excel, the import of such sheets back into the model, and the
 * copy-columns rules that run on save, all against a small in-memory wall model. Each test builds
 * a fresh WallSchedule, whose Document holds a floor plan, the walls and a "Walls" schedule
 * showing Mark and Comments. The test then drives the export, import or copy code and checks
 * parameter values, sheet cells and the reported messages. Import tests build their sheets with
 * AddSheet, in the export's layout, so they need no export run first. Parameter edits and imports
 * are made inside Model.Change.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using OfficeOpenXml;
using RevitTools.Helpers;
using RevitTools.PanelSchedules.CopyColumns;
using RevitTools.PanelSchedules.Schedules.Export;
using RevitTools.PanelSchedules.Schedules.Import;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>A wall schedule "Walls" listing Mark, Comments and the group number of two walls.</summary>
    class WallSchedule
    {
        /// <summary>
        /// Each instance gets its own definitions. Mark and Comments carry built-in parameter ids;
        /// the other three are known only by name, Group's name being Constants.GroupNumber.
        /// </summary>
        public readonly Definition Mark = new Definition("Mark", BuiltInParameter.ALL_MODEL_MARK);
        public readonly Definition Comments = new Definition("Comments", BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
        public readonly Definition Group = new Definition(Constants.GroupNumber);
        /// <summary>
        /// Copy A and Copy B start empty on every wall and are the targets the copy-columns tests
        /// fill.
        /// </summary>
        public readonly Definition CopyA = new Definition("Copy A");
        public readonly Definition CopyB = new Definition("Copy B");
        public readonly Element[] Walls;
        public readonly ViewSchedule Schedule = new ViewSchedule { Name = "Walls" };
        public readonly Document Document;

        /// <summary>
        /// Wall i gets Mark "W{i}" and Comments "old {i}", so the default two walls are W1/old 1
        /// and W2/old 2. With group false the walls lack the group-number parameter altogether.
        /// </summary>
        public WallSchedule(int walls = 2, bool group = true)
        {
            var category = new Category(BuiltInCategory.OST_Walls, "Walls");
            // The walls are built before the document, because Model.Document receives them with
            // the schedule appended last.
            Walls = Enumerable.Range(1, walls).Select(i => Wall(category, $"W{i}", $"old {i}", group)).ToArray();
            Document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, Walls.Append<Element>(Schedule).ToArray());
            // Giving the schedule the walls' category is what makes the walls its rows in the
            // export.
            Schedule.Definition.CategoryId = category.Id;
            // Field ids come from the first wall's parameters, so walls must be at least 1 or
            // Walls[0] throws.
            Model.Change(Document, () =>
            {
                // Mark is added before Comments, which makes them body columns 0 and 1 as the
                // export test expects.
                foreach (var definition in new[] { Mark, Comments })
                    Schedule.Definition.AddField(ScheduleFieldType.Instance, Walls[0].LookupParameter(definition.Name).Id);
            });
        }

        /// <summary>
        /// Every wall gets the same parameters in the same order: four, or five with the group
        /// parameter.
        /// </summary>
        Element Wall(Category category, string mark, string comments, bool group)
        {
            var wall = new Element { Name = "Wall", Category = category };
            wall.AddParameter(new Parameter(Mark, StorageType.String, mark));
            wall.AddParameter(new Parameter(Comments, StorageType.String, comments));
            if (group) wall.AddParameter(new Parameter(Group, StorageType.String, ""));
            wall.AddParameter(new Parameter(CopyA, StorageType.String, ""));
            wall.AddParameter(new Parameter(CopyB, StorageType.String, ""));
            return wall;
        }

        /// <summary>
        /// The wall index is 0-based, so Value(1, Mark) reads the second wall by the definition's
        /// name.
        /// </summary>
        public string Value(int wall, Definition definition) => Walls[wall].LookupParameter(definition.Name).AsString();

        /// <summary>A sheet as the export writes it: headers in row 1, then id, group and values.</summary>
        public static void AddSheet(ExcelPackage package, string name, params object[][] rows)
        {
            // The worksheet name is the schedule name, which the import matches; a "Doors" sheet
            // finds no schedule in this model.
            var sheet = package.Workbook.Worksheets.Add(name);
            // Column A holds the schedule name in the header and null in data rows. Column B holds
            // the element id and column C the group number.
            var header = new object[] { name, "Id", Constants.GroupNumber, "Mark", "Comments" };
            // Each row is paired with its index, so the header lands in sheet row 1 and data rows
            // in 2, 3 and on. EPPlus cells are 1-based, hence r + 1 and c + 1. Rows longer than
            // the header still write their extra cells.
            foreach (var (row, r) in new[] { header }.Concat(rows).Select((row, r) => (row, r)))
                for (int c = 0; c < row.Length; c++)
                    sheet.Cells[r + 1, c + 1].Value = row[c];
        }
    }

    /// <summary>
    /// Covers export to a folder, one file per checked schedule, and the single-file export through
    /// its save dialog.
    /// </summary>
    public class ExportSchedulesTests
    {
        [Fact]
        public void CheckedSchedulesAreWrittenOneFileEachWithHiddenIdsAndReadBackByTheImport()
        {
            // Three walls, with only the third given group "G", so sheet row 4 shows a filled
            // group cell.
            var model = new WallSchedule(3);
            Model.Change(model.Document, () => model.Walls[2].LookupParameter(Constants.GroupNumber).Set("G"));
            // Two more schedules without rows: Doors stays checked and still gets a file, while
            // "Not checked" is unticked below.
            var doors = new ViewSchedule { Name = "Doors" };
            var other = new ViewSchedule { Name = "Not checked" };
            model.Document.AddElement(doors);
            model.Document.AddElement(other);
            // A random temp folder keeps runs apart.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var collection = new ScheduleCollection(model.Document);
            collection.Schedules.Single(s => s.Name == "Not checked").IsChecked = false;

            // Exporting twice and comparing field counts checks that an export leaves the schedule
            // with the fields it started with.
            collection.ToFolder(folder, new ExportOptions { ImportExpected = true });
            int fields = model.Schedule.Definition.GetFieldCount();
            collection.ToFolder(folder, new ExportOptions { ImportExpected = true });
            Assert.Equal(fields, model.Schedule.Definition.GetFieldCount());

            // Sorting makes the check independent of the order the file system lists files. Only
            // the two checked schedules get a file.
            Assert.Equal(new[] { "Doors.xlsx", "Walls.xlsx" }, folder.GetFiles().Select(f => f.Name).OrderBy(n => n));
            using (var package = new ExcelPackage(new FileInfo(Path.Combine(folder.FullName, "Walls.xlsx"))))
            {
                var sheet = package.Workbook.Worksheets.Single();
                Assert.Equal("Walls", sheet.Name);
                // Reads the text of columns A to E of one row.
                string[] Row(int row) => Enumerable.Range(1, 5).Select(c => sheet.Cells[row, c].Text).ToArray();
                Assert.Equal(new[] { "Walls", "Id", Constants.GroupNumber, "Mark", "Comments" }, Row(1));
                Assert.Equal(new[] { "", model.Walls[0].Id.ToString(), "", "W1", "old 1" }, Row(2));
                Assert.Equal(new[] { "", model.Walls[2].Id.ToString(), "G", "W3", "old 3" }, Row(4));
                // B5 is empty because three walls fill rows 2 to 4 and nothing follows.
                Assert.Equal("", sheet.Cells[5, 2].Text);
                // A zero-width Id column is how the ids are hidden from the user.
                Assert.Equal(0, sheet.Column(2).Width);

                // The user's schedule keeps its columns.
                Assert.Equal(new[] { "Mark", "Comments" }, Enumerable.Range(0, 2).Select(c => model.Schedule.GetCellText(SectionType.Body, 0, c)));
                // Two body columns confirm that no id or group column was left in the schedule.
                Assert.Equal(2, model.Schedule.GetTableData().GetSectionData(SectionType.Body).NumberOfColumns);

                // D3 is the second wall's Mark (row 3 is W2, column D is Mark). The edited package
                // is imported from memory without saving.
                sheet.Cells[3, 4].Value = "N2";
                var manager = new ImportManager(model.Document);
                Model.Change(model.Document, () => manager.Import(package));
                // Only the edited cell changes: wall 2 becomes N2 while wall 3 keeps W3. The
                // single sheet is reported as "Imported".
                Assert.Equal(("N2", "W3", "Imported"), (model.Value(1, model.Mark), model.Value(2, model.Mark), manager.ImportResults.Single().Description));
            }
        }

        [Fact]
        public void OneFileExportAsksForTheFileOnce()
        {
            var model = new WallSchedule();
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            // Add returns false for a dialog already filled, so a dialog still open on a later
            // tick is skipped. The set's count tells how many dialogs appeared.
            var dialogs = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread while the modal dialog runs its message
            // loop, so it can fill the dialog from inside ExportSchedules.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Export schedules");
                if (dialog == null || !dialogs.Add(dialog)) return;
                // The editable file-name box is the exact ComboBox type with DropDown style. Its
                // text is set to the path before Save is clicked.
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            new ScheduleCollection(model.Document).ExportSchedules(new ExportOptions());
            timer.Stop();

            // One dialog for the whole export, not one per schedule.
            Assert.Single(dialogs);
            using (var package = new ExcelPackage(new FileInfo(path)))
                Assert.Equal("Walls", package.Workbook.Worksheets.Single().Name);
        }
    }

    public class CopyColumnsTests
    {
        /// <summary>
        /// Each rule is named after its target parameter.
        /// </summary>
        static Rule Rule(string source, string target) =>
            new Rule { Name = target, SourceAndTargetColumns = new ColumnPair { SourceColumn = source, TargetParameter = target } };

        [Fact]
        public void SavingCopiesTheColumnsByTheStoredRulesAndKeepsTheRulesInTheProject()
        {
            var model = new WallSchedule();
            // The out data is the project's copy-columns store; the rules added to it are what
            // Save runs.
            model.Document.GetFeatureData(PanelSchedules.CopyColumns.Dataset.RulesGuid, out CopyColumnsData data);
            data.RunOnSave = true;
            data.Rules.Add(Rule("Mark", "Copy A"));
            data.Rules.Add(Rule("Comments", "Copy B"));
            // A plan view is active: a rule whose source column no schedule shows is reported, the others still copy.
            data.Rules.Add(Rule("Width", "Copy A"));

            // Console output is captured during Save because the copy reports its problems there.
            var output = new StringWriter();
            var stdout = System.Console.Out;
            System.Console.SetOut(output);
            model.Document.Save();
            System.Console.SetOut(stdout);

            // Mark went into Copy A and Comments into Copy B on both walls. The Width rule, also
            // aimed at Copy A, did not overwrite those values.
            Assert.Equal(new[] { "W1", "old 1", "W2", "old 2" },
                new[] { model.Value(0, model.CopyA), model.Value(0, model.CopyB), model.Value(1, model.CopyA), model.Value(1, model.CopyB) });
            // The problem message is prefixed with the schedule name and ". ".
            Assert.Contains($"Walls. {Flags.SourceNotFound.Message}", output.ToString());
            // A fresh read of the document data shows that RunOnSave and all three rules were
            // stored in their order.
            var stored = new CopyColumnsData(new Internal.DocumentData(model.Document, null));
            Assert.True(stored.RunOnSave);
            Assert.Equal(new[] { ("Mark", "Copy A"), ("Comments", "Copy B"), ("Width", "Copy A") },
                stored.Rules.Rules.Select(r => (r.SourceAndTargetColumns.SourceColumn, r.SourceAndTargetColumns.TargetParameter)));
        }

        [Fact]
        public void WithoutRunOnSaveSavingCopiesNothing()
        {
            var model = new WallSchedule();
            model.Document.GetFeatureData(PanelSchedules.CopyColumns.Dataset.RulesGuid, out CopyColumnsData data);
            // RunOnSave is never set here, and the test expects the save to leave Copy A empty.
            data.Rules.Add(Rule("Mark", "Copy A"));

            model.Document.Save();

            Assert.Equal("", model.Value(0, model.CopyA));
        }

        [Fact]
        public void ReadOnlyTargetAndMissingColumnAreReported()
        {
            var model = new WallSchedule();
            // Only the second wall's target is read-only.
            model.Walls[1].LookupParameter("Copy A").IsReadOnly = true;

            // Copy works on one schedule and returns its messages as a string. Writable targets
            // are still filled.
            var message = PanelScheduleSheetInstanceHelper.Instance.Copy(model.Schedule, new ColumnPair { SourceColumn = "Mark", TargetParameter = "Copy A" });

            Assert.Equal(("W1", ""), (model.Value(0, model.CopyA), model.Value(1, model.CopyA)));
            // Format: schedule name, " : ", the element id, then the read-only message.
            Assert.Equal($"Walls : {model.Walls[1].Id} {Flags.ReadOnly.Message}", message);
            // CouldColumnNamesBeApplied checks the names against the schedule without copying.
            // Width is not one of its fields.
            Assert.Equal(Flags.SourceNotFound.Message, new ColumnPair { SourceColumn = "Width", TargetParameter = "Copy A" }.CouldColumnNamesBeApplied(model.Schedule));
        }
    }

    public class ImportSchedulesTests
    {
        [Fact]
        public void ImportSetsTheSheetsValuesAndReportsTheSheetImported()
        {
            // Walls without the group number parameter: there is no group to write.
            var model = new WallSchedule(group: false);
            // Results accumulate in ImportResults across the sheets of one Import call.
            var manager = new ImportManager(model.Document);
            using (var package = new ExcelPackage())
            {
                // Ids are written as integers, as the export writes them. The group cells are
                // empty.
                WallSchedule.AddSheet(package, "Walls",
                    new object[] { null, model.Walls[0].Id.IntegerValue, "", "N1", "new 1" },
                    new object[] { null, model.Walls[1].Id.IntegerValue, "", "N2", "new 2" });
                Model.Change(model.Document, () => manager.Import(package));
            }

            Assert.Equal(new[] { "N1", "new 1", "N2", "new 2" },
                new[] { model.Value(0, model.Mark), model.Value(0, model.Comments), model.Value(1, model.Mark), model.Value(1, model.Comments) });
            // Assert.Single also returns the one result for the checks below.
            var result = Assert.Single(manager.ImportResults);
            Assert.Equal(("Walls", "Imported", false), (result.WorksheetName, result.Description, manager.AnyFailed));
        }

        [Fact]
        public void WallsOfOneTypeTakeTheirGroupNumberAndValuesWithoutErrors()
        {
            var model = new WallSchedule();
            // Both walls share one type, yet each row's group number lands on its own wall: "H" on
            // the first, while the second keeps "G".
            var type = model.Document.AddElement(new ElementType { Name = "Wall type" });
            foreach (var wall in model.Walls)
                wall.TypeId = type.Id;
            Model.Change(model.Document, () => model.Walls[1].LookupParameter(Constants.GroupNumber).Set("G"));
            var manager = new ImportManager(model.Document);
            using (var package = new ExcelPackage())
            {
                WallSchedule.AddSheet(package, "Walls",
                    new object[] { null, model.Walls[0].Id.IntegerValue, "H", "N1", "new 1" },
                    new object[] { null, model.Walls[1].Id.IntegerValue, "G", "N2", "new 2" });
                Model.Change(model.Document, () => manager.Import(package));
            }

            Assert.Equal(new[] { "H", "N1", "G", "N2" },
                new[] { model.Value(0, model.Group), model.Value(0, model.Mark), model.Value(1, model.Group), model.Value(1, model.Mark) });
            Assert.Equal(("Imported", false), (manager.ImportResults.Single().Description, manager.AnyFailed));
        }

        [Fact]
        public void ATypeParameterSharedByTwoRowsIsWrittenThroughTheFirstRowOnly()
        {
            var model = new WallSchedule(group: false);
            var type = model.Document.AddElement(new ElementType { Name = "Wall type" });
            // Fire Rating lives on the shared type, so both rows address one parameter with
            // different values.
            type.AddParameter(new Parameter(new Definition("Fire Rating"), StorageType.String, ""));
            foreach (var wall in model.Walls)
                wall.TypeId = type.Id;
            var manager = new ImportManager(model.Document);
            using (var package = new ExcelPackage())
            {
                WallSchedule.AddSheet(package, "Walls",
                    new object[] { null, model.Walls[0].Id.IntegerValue, "", "N1", "new 1", "EI 30" },
                    new object[] { null, model.Walls[1].Id.IntegerValue, "", "N2", "new 2", "EI 60" });
                package.Workbook.Worksheets["Walls"].Cells[1, 6].Value = "Fire Rating";
                Model.Change(model.Document, () => manager.Import(package));
            }

            // The report shows EI 30 from the first row and omits EI 60 from the second.
            Assert.Contains("EI 30", manager.ImportResults[0].GetFormated());
            Assert.DoesNotContain("EI 60", manager.ImportResults[0].GetFormated());
        }

        [Fact]
        public void ReadOnlyParameterUnknownElementAndUnknownScheduleAreReported()
        {
            var model = new WallSchedule();
            // The second wall's Comments is read-only.
            model.Walls[1].LookupParameter("Comments").IsReadOnly = true;
            var manager = new ImportManager(model.Document);
            using (var package = new ExcelPackage())
            {
                // Row 2 carries an id no element has. Row 3 changes wall 2's Mark and its
                // read-only Comments.
                WallSchedule.AddSheet(package, "Walls",
                    new object[] { null, 999999, "", "X", "X" },
                    new object[] { null, model.Walls[1].Id.IntegerValue, "", "N2", "new 2" });
                // No Doors schedule exists in this model, so this sheet cannot be matched.
                WallSchedule.AddSheet(package, "Doors", new object[] { null, model.Walls[0].Id.IntegerValue, "", "D", "D" });
                Model.Change(model.Document, () => manager.Import(package));
            }

            // The unknown row changes nothing. Wall 2 takes N2 but keeps its read-only Comments.
            Assert.Equal(("W1", "old 1", "N2", "old 2"),
                (model.Value(0, model.Mark), model.Value(0, model.Comments), model.Value(1, model.Mark), model.Value(1, model.Comments)));
            Assert.Equal(new[] { ("Walls", "Imported with errors"), ("Doors", "Not imported") },
                manager.ImportResults.Select(r => (r.WorksheetName, r.Description)));
            // The report is the sheet name, then one "- " line per error. The read-only cell is
            // named by its address, E3 being the Comments column of row 3.
            Assert.Equal("Walls\n- Walls : 999999 - No match for value: 999999\n- Walls : E3 No match for value: new 2\n", manager.ImportResults[0].GetFormated());
            Assert.True(manager.AnyFailed);
        }

        [Fact]
        public void SheetWithoutAnyKnownElementIsReportedAsFailed()
        {
            var model = new WallSchedule();
            var manager = new ImportManager(model.Document);
            using (var package = new ExcelPackage())
            {
                WallSchedule.AddSheet(package, "Walls", new object[] { null, 999999, "", "X", "X" });
                Model.Change(model.Document, () => manager.Import(package));
            }

            Assert.Equal("Imported with errors", manager.ImportResults.Single().Description);
            // A sheet whose only row is unknown is still "Imported with errors". The report gains
            // a "There is no changes." line.
            Assert.Equal("Walls\n- Walls : 999999 - No match for value: 999999\n- There is no changes.\n", manager.ImportResults[0].GetFormated());
        }
    }
}
