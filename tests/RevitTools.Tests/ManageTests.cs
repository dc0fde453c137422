using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.PanelManage.FamilyParameters;
using RevitTools.PanelManage.ParameterManager;
using RevitTools.Services;
using Xunit;

namespace RevitTools.Tests
{
    public class ManageTests
    {
        static readonly Category Walls = new Category(BuiltInCategory.OST_Walls, "Walls");

        /// <summary>A project whose shared parameter file holds three definitions, and two walls.</summary>
        static Document Project(out Element wall)
        {
            // A unique name keeps the tests from sharing a parameter file.
            string file = Path.Combine(Path.GetTempPath(), $"shared-{Guid.NewGuid():N}.txt");
            // The file is tab-separated. Its GROUP column refers to a group ID: FireRating and
            // FireClass are in group 1, Acoustic in group 2.
            File.WriteAllLines(file, new[]
            {
                "*GROUP\tID\tNAME", "GROUP\t1\tFire", "GROUP\t2\tSound",
                "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE",
                $"PARAM\t{Guid.NewGuid()}\tFireRating\tTEXT\t\t1\t1",
                $"PARAM\t{Guid.NewGuid()}\tFireClass\tTEXT\t\t1\t1",
                $"PARAM\t{Guid.NewGuid()}\tAcoustic\tNUMBER\t\t2\t1",
            });
            var document = Model.Document(new ViewPlan());
            document.Settings.Categories.Add(Walls);
            document.Application.SharedParametersFilename = file;
            wall = document.AddElement(new Element { Category = Walls });
            // The second wall never gets a parameter.
            document.AddElement(new Element { Category = Walls });
            // The service is one shared instance. Each call repoints it, so it always serves the
            // latest project built.
            SharedParameterServices.Instance.Document = document;
            SharedParameterServices.Instance.Application = document.Application;
            return document;
        }

        static void AddFromFile(Document document, string name, BindingOptionEnum binding)
        {
            // Single throws if the name is missing from the file or appears twice.
            var definition = document.Application.OpenSharedParameterFile().Groups.SelectMany(g => g.Definitions).OfType<ExternalDefinition>().Single(d => d.Name == name);
            var categories = document.Application.Create.NewCategorySet();
            categories.Insert(Walls);
            Assert.True(Utils.CreateProjectParameter(definition, categories, BuiltInParameterGroup.PG_IDENTITY_DATA, binding, false));
        }

        /// <summary>
        /// Sorted, so the order of binding does not matter.
        /// </summary>
        static string[] Bound(Document document) => document.GetParameters().Select(d => d.Name).OrderBy(n => n).ToArray();

        /// <summary>Execute names the WPF window, which Mono can't load: its licence check and the add dialog's are shown here.</summary>
        [Fact]
        public void Without_licence_the_command_and_the_add_dialog_are_refused()
        {
            Assert.False(new ParameterManagerCommand().CheckLicence(out string error));
            Assert.False(string.IsNullOrEmpty(error));
            // RunClassConstructor forces the static constructor to run. The licence refusal
            // arrives as a LicenseException wrapped in TypeInitializationException.
            var refusal = Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunClassConstructor(typeof(VM_AddParameters).TypeHandle));
            Assert.IsType<System.ComponentModel.LicenseException>(refusal.InnerException);
            refusal = Assert.Throws<TypeInitializationException>(() => RuntimeHelpers.RunClassConstructor(typeof(ParamsForReplace).TypeHandle));
            Assert.IsType<System.ComponentModel.LicenseException>(refusal.InnerException);
        }

        [Fact]
        public void Shared_parameters_are_bound_listed_filtered_and_removed()
        {
            var document = Project(out _);
            AddFromFile(document, "FireRating", BindingOptionEnum.Instance);
            AddFromFile(document, "FireClass", BindingOptionEnum.Type);
            AddFromFile(document, "Acoustic", BindingOptionEnum.Instance);
            var binding = (ElementBinding)document.ParameterBindings.get_Item(Utils.GetDefinition("FireClass"));
            // FireClass was added with type binding, so its binding is a TypeBinding.
            Assert.IsType<TypeBinding>(binding);
            Assert.True(binding.Categories.Contains(Walls));
            // Each bound parameter has one ParameterElement: 3 here.
            Assert.Equal(3, new FilteredElementCollector(document).OfClass(typeof(ParameterElement)).Count());

            var list = new VM_Opening();
            list.Load(document);
            Assert.Equal(new[] { "Acoustic", "FireClass", "FireRating" }, list.Definitions.Select(d => d.Name).OrderBy(n => n));
            list.NameFilter = NameFilterEnum.BeginWith;
            list.NameFilterText = "Fire";
            list.BindingOptionFilter = Localization.Instance;
            list.ApplyFilter();
            // Filtering on "begins with Fire" plus instance binding drops Acoustic by name and
            // FireClass by its type binding. Hidden definitions stay in the list with IsVisible
            // false.
            Assert.Equal(new[] { "FireRating" }, list.Definitions.Where(d => d.IsVisible).Select(d => d.Name));

            Assert.True(Utils.RemoveParameter("FireClass"));
            Assert.Equal(new[] { "Acoustic", "FireRating" }, Bound(document));
            // Removing drops both the binding and the ParameterElement.
            Assert.Equal(2, new FilteredElementCollector(document).OfClass(typeof(ParameterElement)).Count());
            // An empty name removes nothing and returns false.
            Assert.False(Utils.RemoveParameter(""));
        }

        [Fact]
        public void Clean_removes_only_parameters_no_element_uses()
        {
            var document = Project(out var wall);
            AddFromFile(document, "FireRating", BindingOptionEnum.Instance);
            AddFromFile(document, "FireClass", BindingOptionEnum.Instance);
            AddFromFile(document, "Acoustic", BindingOptionEnum.Instance);
            // FireRating has a value on one wall; Acoustic is on the wall without a value; FireClass
            // is on no element but a view filter uses it.
            wall.AddParameter(new Parameter(Utils.GetDefinition("FireRating"), StorageType.String, "EI 30") { IsShared = true });
            wall.AddParameter(new Parameter(Utils.GetDefinition("Acoustic"), StorageType.Double) { IsShared = true });
            document.AddElement(new ParameterFilterElement(((InternalDefinition)Utils.GetDefinition("FireClass")).Id));

            // Acoustic is removed although the wall carries it, because it has no value. FireClass
            // stays because a view filter uses it.
            Assert.True(Cleaner.Clean(document));
            Assert.Equal(new[] { "FireClass", "FireRating" }, Bound(document));
        }

        [Fact]
        public void Family_parameter_is_replaced_by_the_shared_one_or_added()
        {
            var project = Project(out _);
            var family = new Document { IsFamilyDocument = true };
            // The family reads the same parameter file as the project.
            family.Application.SharedParametersFilename = project.Application.SharedParametersFilename;
            MyApplication.SetPlugin(new UIApplication(family));
            var manager = family.FamilyManager;
            manager.NewType("60 min");
            var old = manager.AddParameter(new FamilyParameter(new InternalDefinition("Fire"), StorageType.String, false));
            var shared = family.Application.OpenSharedParameterFile().Groups.SelectMany(g => g.Definitions).Cast<ExternalDefinition>().ToList();

            Model.Change(family, () =>
            {
                // The first and third definitions of the file are used. Both calls pass true, yet
                // the replaced parameter stays a type parameter while the one added from null
                // becomes an instance parameter.
                Assert.True(Parameters.replaceParameter(family, old, shared[0], BuiltInParameterGroup.PG_IDENTITY_DATA, true));
                Assert.True(Parameters.replaceParameter(family, null, shared[2], BuiltInParameterGroup.PG_DATA, true));
            });

            // After replacement, the old parameter is no longer found under its name.
            Assert.Null(manager.get_Parameter("Fire"));
            var replaced = manager.get_Parameter(shared[0].GUID);
            Assert.False(replaced.IsInstance);
            Assert.Equal(BuiltInParameterGroup.PG_IDENTITY_DATA, replaced.Definition.ParameterGroup);
            Assert.True(manager.get_Parameter(shared[2].GUID).IsInstance);
        }
    }
}
