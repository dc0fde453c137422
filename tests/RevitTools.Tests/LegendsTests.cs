/*
 * LegendsModel builds a document with three floor types, a default 2.5 mm text note type and a
 * floor plan. RunFloorLegend opens the legend command and uses a timer to tick every grid row,
 * apply a test's choices and click Create. The tests read back the drafting views, their note
 * texts and positions, and the floor records that FloorDataHandler stores. One test fires the
 * updater after a floor type changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelLegends.FloorLegend;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// The Legends panel's model: two floor types with mark, comments and code, a foundation slab
    /// type, the default text note type (2.5 mm) and a plan view.
    /// </summary>
    class LegendsModel
    {
        public Document Document;
        public UIApplication App;
        public FloorType Concrete, Timber, Slab;
        public View Plan = new ViewPlan { ViewType = ViewType.FloorPlan, Name = "Level 1" };

        public LegendsModel()
        {
            Concrete = FloorType("Concrete", "F1", "Concrete floor", "K1");
            Timber = FloorType("Timber", "F2", "Timber floor on joists", "K2");
            Slab = FloorType("Slab", "S1", "Foundation", "K3");
            // The legend lists only Concrete and Timber, so the tests expect this foundation slab
            // type to be left out.
            Slab.IsFoundationSlab = true;
            var noteType = new TextNoteType { Name = "2.5 mm" };
            // Text size is stored in feet: 2.5 mm is 2.5 / 304.8. The row spacing checked in the
            // tests is derived from this size.
            noteType.AddParameter(new Parameter(new Definition("Text Size", BuiltInParameter.TEXT_SIZE), StorageType.Double, 2.5 / 304.8));
            Document = Model.Document(Plan, new ProjectInfo(), noteType, Concrete, Timber, Slab);
            // The command is expected to write its notes with this type, because it is the
            // document's default.
            Document.SetDefaultElementTypeId(ElementTypeGroup.TextNoteType, noteType.Id);
            App = Model.App(Document);
        }

        public static FloorType FloorType(string name, string mark, string comments, string code)
        {
            var type = new FloorType { Name = name, Category = new Category(BuiltInCategory.OST_Floors, "Floors") };
            type.AddParameter(new Parameter(new Definition("Mark"), StorageType.String, mark));
            type.AddParameter(new Parameter(new Definition("Comments"), StorageType.String, comments));
            // A null code adds no "Kód" parameter, and the code mode then writes an empty code
            // before the mark.
            if (code != null)
                type.AddParameter(new Parameter(new Definition("Kód"), StorageType.String, code));
            return type;
        }

        /// <summary>
        /// Runs the command; once its dialog is open, ticks every floor type, lets choose set the
        /// combos, clicks Create and closes the dialog.
        /// </summary>
        public Result RunFloorLegend(Action<FloorListForm> choose)
        {
            // A failure inside the tick is kept and rethrown after the command returns, so the
            // test fails on its own thread rather than in the message loop.
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var form = Application.OpenForms.OfType<FloorListForm>().FirstOrDefault();
                    if (form == null)
                        return;
                    // Stopped first, so a slow tick can't run a second time on the same dialog.
                    timer.Stop();
                    try
                    {
                        // Cell 2 is the row's tick box, and every floor type the grid shows is
                        // ticked.
                        foreach (DataGridViewRow row in form.DataGridFloors.Rows)
                            row.Cells[2].Value = true;
                        choose(form);
                        form.ButtonCreate.PerformClick();
                    }
                    catch (Exception exception)
                    {
                        failure = exception;
                    }
                    // The dialog is closed even after a failure, so the command can return.
                    form.Close();
                };
                timer.Start();
                // The command runs on this thread while the timer drives its dialog.
                var result = Model.Run(new FloorLegendCommand(), App).result;
                if (failure != null)
                    throw failure;
                return result;
            }
        }

        public TextNote[] Notes(View view) =>
            new FilteredElementCollector(Document).OfClass(typeof(TextNote)).Cast<TextNote>().Where(n => n.OwnerViewId == view.Id).ToArray();
    }

    public class LegendsTests
    {
        [Fact]
        public void FloorLegend_writes_the_ticked_floor_types_into_a_new_drafting_view_and_stores_them()
        {
            var model = new LegendsModel();

            Assert.Equal(Result.Succeeded, model.RunFloorLegend(form => { }));

            var view = model.Document.ActiveView;
            Assert.IsType<ViewDrafting>(view);
            // Legend views are numbered from 1: "FloorLegend 1", then "FloorLegend 2" as the later
            // tests show.
            Assert.Equal("FloorLegend 1", view.Name);
            Assert.Equal(1, view.Scale);
            var notes = model.Notes(view);
            // Each note holds the mark, two spaces and the comment, then the type's id on the next
            // line. The 22-character comment is cut to 21 characters plus "...", while "Concrete
            // floor" is kept whole.
            Assert.Equal(new[] { "F1  Concrete floor\n" + model.Concrete.Id, "F2  Timber floor on joist...\n" + model.Timber.Id }, notes.Select(n => n.Text));
            // One row (1.5 x 2.5 mm x 2, cut to 7 mm) apart, downward.
            Assert.Equal(-7 / 304.8, notes[0].Coord.Y, 6);
            // The second note sits two rows down, at −14 mm.
            Assert.Equal(-14 / 304.8, notes[1].Coord.Y, 6);
            Assert.Empty(model.Notes(model.Plan));
            // Each stored record pairs a floor type id with the id of the note written for it, in
            // the same order as the notes.
            var stored = new FloorDataHandler(model.Document).Read().describedFloors;
            Assert.Equal(notes.Select(n => (int?)n.Id.IntegerValue), stored.Select(f => f.generatedElement));
            Assert.Equal(new[] { model.Concrete.Id.IntegerValue, model.Timber.Id.IntegerValue }, stored.Select(f => f.floorTypeID));
        }

        [Fact]
        public void FloorUpdater_rewrites_the_note_of_a_changed_floor_type_in_its_mode()
        {
            var model = new LegendsModel();
            // Index 4 writes only the comment.
            model.RunFloorLegend(form => form.ComboBoxMaterials.SelectedIndex = 4);
            var notes = model.Notes(model.Document.ActiveView);
            Assert.Equal(new[] { "Concrete floor", "Timber floor on joists" }, notes.Select(n => n.Text));

            Model.Change(model.Document, () => model.Timber.LookupParameter("Comments").Set("Timber floor, 40 mm"));
            // The notes array still holds the same TextNote objects, so the rewrite is seen in
            // place and is not a new note.
            UpdaterRegistry.Changed(model.Document, new ElementId[0], new[] { model.Timber.Id });

            Assert.Equal(new[] { "Concrete floor", "Timber floor, 40 mm" }, notes.Select(n => n.Text));
        }

        [Fact]
        public void FloorLegend_code_mode_columns_and_a_second_legend()
        {
            var model = new LegendsModel();
            model.RunFloorLegend(form => { });
            // Screed has no code and is added after the first legend, so only the second legend
            // includes it.
            model.Document.AddElement(LegendsModel.FloorType("Screed", "F3", "Screed", null));

            // "Kód" gives the code and mark, a type without it the mark alone; two columns with the first rows item (one row each).
            model.RunFloorLegend(form =>
            {
                form.ComboBoxMaterials.SelectedIndex = 1;
                form.ComboBoxColumns.SelectedIndex = 1;
                form.ComboBoxRows.SelectedIndex = 0;
            });

            var view = model.Document.ActiveView;
            Assert.Equal("FloorLegend 2", view.Name);
            var notes = model.Notes(view);
            // With no "Kód", the code is empty and only the space and mark remain: " F3".
            Assert.Equal(new[] { "K1 F1", "K2 F2", " F3" }, notes.Select(n => n.Text));
            // Two columns place the first two notes at different X positions.
            Assert.NotEqual(notes[0].Coord.X, notes[1].Coord.X);
        }

        [Fact]
        public void FloorLegend_more_views_draws_into_new_views_named_after_the_legend()
        {
            var model = new LegendsModel();

            model.RunFloorLegend(form => form.CheckBoxMoreViews.Checked = true);

            var views = new FilteredElementCollector(model.Document).OfClass(typeof(ViewDrafting)).Cast<View>().ToArray();
            // With more views the command makes two more drafting views after "FloorLegend 1",
            // each holding the two floor notes.
            Assert.Equal(new[] { "FloorLegend 1", "FloorLegend 2", "FloorLegend 3" }, views.Select(v => v.Name));
            Assert.All(views.Skip(1), view => Assert.Equal(2, model.Notes(view).Length));
        }
    }
}
