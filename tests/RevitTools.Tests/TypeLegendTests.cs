/*
 * Tests the type legend command by building a project with a 1:50 legend holding one text note and
 * running TypeLegendCommand through Model.Run. A WinForms timer catches the LegendCommandForm once
 * it opens, runs the test's checks on it and closes it. Assertion failures are carried out of the
 * timer and rethrown after the command returns. The checks cover the source view the form picks,
 * the duplicated legend and its notes, and the bindings of the filter operator and
 * schedulable-field grid. They also cover the refusal when no legend exists, and the licence check
 * that stops the data classes' static initialisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelLegends.TypeLegend;
using Xunit;

namespace RevitTools.Tests
{
    public class TypeLegendTests
    {
        /// <summary>
        /// A project with a plan and a legend at 1:50 holding one text note, and the given types;
        /// each model gets its own title, so its profile file is its own.
        /// </summary>
        static (Document, View) LegendModel(params ElementType[] types)
        {
            // The legend's scale is 50; another test adds a 3D view at 100.
            var legend = new View { ViewType = ViewType.Legend, Name = "Legend", Scale = 50, Category = new Category(BuiltInCategory.OST_Views, "Views") };
            legend.AddParameter(new Parameter(new Definition("View Name", BuiltInParameter.VIEW_NAME), StorageType.String, "Legend"));
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan, Name = "Level 1" }, types.Append<Element>(legend).ToArray());
            document.Title = "TypeLegendTest " + Guid.NewGuid();
            // The note "Key" at (1, 2, 0) belongs to the legend, so duplicating the legend must
            // copy it.
            Model.Change(document, () => TextNote.Create(document, legend.Id, new XYZ(1, 2, 0), "Key", ElementId.InvalidElementId));
            return (document, legend);
        }

        /// <summary>
        /// Runs the command; once its form is open, hands it to act and closes it. The profile the
        /// form writes is deleted afterwards.
        /// </summary>
        static Result RunWithForm(Document document, Action<LegendCommandForm> act)
        {
            // The form must have written this file by the time it is open, and it is deleted in
            // finally.
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), $"{Localization.ApplicationTitle}_{document.Title}.xml");
            // An exception thrown inside the tick would not reach the test through Model.Run. It
            // is stored here and rethrown once the run has ended.
            Exception failure = null;
            Result result;
            try
            {
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.OfType<LegendCommandForm>().FirstOrDefault();
                        if (form == null)
                            return;
                        // Stopping first keeps act from running a second time on a later tick.
                        timer.Stop();
                        try
                        {
                            Assert.True(File.Exists(profile));
                            act(form);
                        }
                        catch (Exception exception)
                        {
                            failure = exception;
                        }
                        // The form is closed even when act fails, so the command can return.
                        form.Close();
                    };
                    timer.Start();
                    // Only the result is kept from the tuple that Model.Run returns.
                    result = Model.Run(new TypeLegendCommand(), Model.App(document)).result;
                }
            }
            finally
            {
                File.Delete(profile);
            }
            if (failure != null)
                throw failure;
            return result;
        }

        [Fact]
        public void TypeLegend_opens_its_form_on_the_project_legend_and_duplicates_the_legend_with_its_notes()
        {
            var (document, legend) = LegendModel();
            ViewCreationResult created = null;

            Assert.Equal(Result.Cancelled, RunWithForm(document, form =>
            {
                Assert.Same(legend, form.SourceView);
                // The view is duplicated through the form, by the legend's integer id.
                created = form.CreateViewLegend(legend.Id.IntegerValue);
            }));

            var copy = (View)document.GetElement(created.ID);
            Assert.Equal(ViewType.Legend, copy.ViewType);
            // The copy has scale 1 and the name CaptionLegend_001, not the source's 1:50.
            Assert.Equal(1, copy.Scale);
            Assert.Equal("CaptionLegend_001", copy.get_Parameter(BuiltInParameter.VIEW_NAME).AsString());
            var note = (TextNote)document.GetElement(created.NewFilterIDs.Single());
            Assert.Equal(copy.Id, note.OwnerViewId);
            Assert.Equal("Key", note.Text);
            // FilterIDs holds the source view's notes and NewFilterIDs their copies.
            Assert.Equal(created.FilterIDs.Single(), new FilteredElementCollector(document, legend.Id).OfClass(typeof(TextNote)).Single().Id);
        }

        [Fact]
        public void TypeLegend_takes_the_legend_and_not_a_3D_view_of_larger_scale_also_after_a_reset()
        {
            var (document, legend) = LegendModel();
            // The 3D view shares the legend's category but has a larger scale.
            document.AddElement(new View3D { ViewType = ViewType.ThreeD, Name = "{3D}", Scale = 100, Category = legend.Category });

            RunWithForm(document, form =>
            {
                Assert.Same(legend, form.SourceView);
                // After FactorySettings resets the form, the source must still be the legend.
                form.FactorySettings();
                Assert.Same(legend, form.SourceView);
            });
        }

        [Fact]
        public void TypeLegend_filter_operator_is_chosen_apart_from_the_schedulable_fields_the_grid_lists()
        {
            var (document, _) = LegendModel();

            RunWithForm(document, form =>
            {
                // Find with true searches nested controls. The grid is bound through a
                // BindingSource.
                var fields = (BindingSource)((DataGridView)form.Controls.Find("dg_SchedulableFields", true).Single()).DataSource;

                form.SetSelectedOperator(ScheduleFilterType.Contains);

                Assert.Equal("contains", form.SelectedFilterOperator.coname);
                // Setting the operator neither puts operator items into the grid's source nor
                // replaces its field list.
                Assert.Empty(fields.OfType<ScheduleOperatorInfo>());
                Assert.IsAssignableFrom<IList<SchedulableField>>(fields.DataSource);
            });
        }

        [Fact]
        public void TypeLegend_schedulable_fields_grid_shows_each_field_by_its_name_and_parameter_id()
        {
            var (document, legend) = LegendModel();
            ElementId viewName = legend.get_Parameter(BuiltInParameter.VIEW_NAME).Id;

            RunWithForm(document, form =>
            {
                var grid = (DataGridView)form.Controls.Find("dg_SchedulableFields", true).Single();
                ((BindingSource)grid.DataSource).DataSource = new List<SchedulableField> { new SchedulableField(ScheduleFieldType.Instance, viewName) };

                Assert.Equal("View Name", grid.Rows[0].Cells["dg_Schedulables_NameColumn"].FormattedValue);
                Assert.Equal(viewName.ToString(), grid.Rows[0].Cells["dg_Schedulable_IDColumn"].FormattedValue);
            });
        }

        [Fact]
        public void TypeLegend_on_a_project_with_types_is_refused_without_a_licence()
        {
            var floors = new Category(BuiltInCategory.OST_Floors, "Floors");
            var (document, _) = LegendModel(new FloorType { Name = "Concrete", Category = floors }, new FloorType { Name = "Timber", Category = floors });
            // The form may have written its profile before throwing, so the file is removed in
            // finally.
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), $"{Localization.ApplicationTitle}_{document.Title}.xml");
            try
            {
                // The form reads the project's categories into TypeCategory objects as it opens.
                var exception = Assert.Throws<TypeInitializationException>(() => Model.Run(new TypeLegendCommand(), Model.App(document)));
                Assert.IsType<LicenseException>(exception.InnerException);
            }
            finally
            {
                File.Delete(profile);
            }
        }

        [Fact]
        public void TypeLegend_without_a_legend_view_tells_the_user_and_opens_nothing()
        {
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan, Name = "Level 1" });

            // The project has only a plan view, so the command reports the error key in its output
            // and cancels.
            var (result, output) = Model.Run(new TypeLegendCommand(), Model.App(document));

            Assert.Equal(Result.Cancelled, result);
            Assert.Contains("ErrorLegendElementCheck", output);
        }

        [Fact]
        public void TypeLegend_data_classes_are_refused_without_a_licence()
        {
            // A TypeInitializationException means a static initialiser threw; here its inner
            // exception must be the LicenseException.
            foreach (Action part in new Action[] { () => new TypeCategory(), () => new TypeSubCategory(), () => new TypeParameter(), () => new TitleBlock(), () => Utils.Millimeter2Feet(1) })
            {
                var exception = Assert.Throws<TypeInitializationException>(part);
                Assert.IsType<LicenseException>(exception.InnerException);
            }
        }
    }
}
