using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelViews.ViewDuplicate;
using Xunit;

namespace RevitTools.Tests
{
    public class FocusOnItemTests
    {
        [Fact]
        public void WithoutLicenceTheServiceRefuses()
        {
            // The document holds one plain element beside the plan.
            var app = Model.App(Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, new Element()));

            var refusal = Assert.Throws<TypeInitializationException>(() => PanelViews.FocusOnItem.Service.Start(app));
            Assert.IsType<LicenseException>(refusal.InnerException);
        }
    }

    public class MeasureIn3DTests
    {
        [Fact]
        public void WithoutLicenceTheCommandItsHandlerAndTheResultRefuse()
        {
            Assert.IsType<LicenseException>(Assert.Throws<TypeInitializationException>(() => new PanelViews.MeasureIn3D.Command()).InnerException);
            Assert.IsType<LicenseException>(Assert.Throws<TypeInitializationException>(() => new PanelViews.MeasureIn3D.RequestHandler()).InnerException);
            Assert.IsType<LicenseException>(Assert.Throws<TypeInitializationException>(() => new PanelViews.MeasureIn3D.MeasurementResult()).InnerException);
        }

        /// <summary>
        /// Both buttons run Service.RunMainProcess, whose Utils.LoadFamilySymbol (licence-checked) loads the
        /// marker family, when the project lacks its type, from the Resources folder beside the add-in's folder.
        /// </summary>
        [Fact]
        public void WithoutTheMarkerTypeTheFamilyIsLoadedFromTheResourcesBesideTheAddInsFolder()
        {
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan });
            // The add-in's own file (the test runner loads a shadow copy of it).
            var directory = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(PanelViews.MeasureIn3D.RequestId).Assembly.CodeBase).LocalPath));
            FamilySymbol symbol = null;

            // Resources sits beside the add-in's folder, not inside it, hence Parent.
            Model.Change(document, () => document.LoadFamilySymbol(Path.Combine(directory.Parent.FullName, "Resources", "ARK_Messpunkt.rfa"), "MP2021_Unit1_Norm_rund", out symbol));

            Assert.Equal("MP2021_Unit1_Norm_rund", symbol?.Name);
        }
    }

    public class ViewDuplicateTests
    {
        /// <summary>A plan owning one detail line and a section.</summary>
        static (Document, ViewPlan, ViewSection) Views()
        {
            var plan = new ViewPlan { ViewType = ViewType.FloorPlan, Name = "Plan" };
            var section = new ViewSection { ViewType = ViewType.Section, Name = "Section" };
            var document = Model.Document(plan, section);
            // Only the plan owns a detail line, so it alone shows whether detailing is copied.
            document.AddElement(new Element { Name = "Detail line", OwnerViewId = plan.Id });
            return (document, plan, section);
        }

        static int DetailsOwnedBy(Document document, View view) =>
            new FilteredElementCollector(document).Count(e => e.OwnerViewId == view.Id);

        [Fact]
        public void EachOptionDuplicatesBothViews()
        {
            foreach (var option in new[] { ViewDuplicateOption.Duplicate, ViewDuplicateOption.WithDetailing, ViewDuplicateOption.AsDependent })
            {
                // A fresh model for each option keeps copies from one option out of the counts for
                // the next.
                var (document, plan, section) = Views();

                // With a count of 1 and an empty prefix and suffix, each copy is named after its
                // source plus " Copy 1".
                var copies = Tools.DuplicateViews(document, new View[] { plan, section }, option, 1, "", "");

                Assert.Equal(new[] { "Plan Copy 1", "Section Copy 1" }, copies.Select(c => c.Name));
                Assert.IsType<ViewPlan>(copies[0]);
                // Only WithDetailing brings the plan's detail line into its copy.
                Assert.Equal(option == ViewDuplicateOption.WithDetailing ? 1 : 0, DetailsOwnedBy(document, copies[0]));
                // Dependent copies point to their source as the primary view. Other copies have no
                // primary view.
                Assert.Equal(option == ViewDuplicateOption.AsDependent ? new[] { plan.Id, section.Id } : new[] { ElementId.InvalidElementId, ElementId.InvalidElementId },
                    copies.Select(c => c.GetPrimaryViewId()));
            }
        }

        [Fact]
        public void PrefixAndSuffixNameTheCopiesNumberedWhenSeveral()
        {
            var (document, plan, _) = Views();

            var copies = Tools.DuplicateViews(document, new View[] { plan }, ViewDuplicateOption.Duplicate, 2, "A_", "_B");

            // Prefix and suffix replace the word "Copy": "A_" + "Plan" + "_B", then " 1" and " 2"
            // for the two copies.
            Assert.Equal(new[] { "A_Plan_B 1", "A_Plan_B 2" }, copies.Select(c => c.Name));
        }

        [Fact]
        public void ViewThatCannotBeDependentIsSkipped()
        {
            var (document, plan, _) = Views();
            var threeD = document.AddElement(new View { ViewType = ViewType.ThreeD, Name = "3D" });

            // The 3D view cannot be dependent and is skipped while the plan is still copied. Null
            // prefix and suffix name the copy like empty ones do.
            var copies = Tools.DuplicateViews(document, new[] { threeD, plan }, ViewDuplicateOption.AsDependent, 1, null, null);

            Assert.Equal(new[] { "Plan Copy 1" }, copies.Select(c => c.Name));
        }

        [Fact]
        public void ProhibitedCharacterInPrefixDuplicatesNothingAndSaysSo()
        {
            var (document, plan, section) = Views();
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                // "/" in the prefix stops the whole run before any view is copied.
                Assert.Empty(Tools.DuplicateViews(document, new View[] { plan, section }, ViewDuplicateOption.Duplicate, 1, "A/", ""));
            }
            finally
            {
                Console.SetOut(stdout);
            }

            // The task dialog text goes to the console in tests, and it is in Czech.
            Assert.Contains("[TaskDialog] Duplikovat pohled: Prefix nelze obsahovat", output.ToString());
            // Still only the two starting views.
            Assert.Equal(2, new FilteredElementCollector(document).OfClass(typeof(View)).Count());
        }

        [Fact]
        public void WithoutLicenceTheViewModelRefuses()
        {
            // Here the LicenseException is thrown directly, not wrapped as a type-initializer
            // failure like the other licensed types.
            Assert.Throws<LicenseException>(() => new VM_DuplicateViews());
        }
    }
}
