using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.UI;
using RevitTools.Internal;
using RevitTools.Internal.Data;
using Xunit;
using Settings = RevitTools.Properties.Settings;

namespace RevitTools.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesTheAddInAndItsTabAndResetsSettingsOfAnOlderVersionKeepingTheLicenceNumber()
        {
            // "0.0" marks the settings as older than the running version, so they are reset. The
            // licence number must survive the reset, and UseTextInButton must come back as true.
            Settings.Default.Version = "0.0";
            Settings.Default.LicenseNumber = "L-1";
            Settings.Default.UseTextInButton = false;
            Settings.Default.Save();
            var application = new UIControlledApplication();

            // Under Mono the start stops where the ribbon first loads a WPF image.
            try { new AddIn().OnStartup(application); } catch (TypeLoadException) { }

            // These asserts hold even when the start stops early, because the instance and the tab
            // exist before the ribbon loads images.
            Assert.Same(application, Internal.RevitTools.Instance.UiControlledApplication);
            Assert.Contains("RevitTools", application.GetRibbonTabNames());
            Assert.Equal(Internal.RevitTools.Instance.Version, Settings.Default.Version);
            Assert.Equal("L-1", Settings.Default.LicenseNumber);
            Assert.True(Settings.Default.UseTextInButton);
        }

        [Fact]
        public void EachTabGetsItsPanelsInDatasetOrder()
        {
            // Assert.Same checks that each tab gets the dataset's own list, not a copy of it.
            Assert.Same(Dataset.Panels, Internal.Data.Settings.GetSettings(Tab.BIMTools));
            Assert.Same(Dataset.PanelsMEP, Internal.Data.Settings.GetSettings(Tab.AllElements));
            Assert.Empty(Internal.Data.Settings.GetSettings(Tab.AddIns));
            Assert.Equal(new[] { "Tracker", "Project", "Filter" }, Dataset.Panels.Take(3).Select(panel => panel.Name));
        }

        /// <summary>
        /// A CommandPath whose folder is built names a public command class; the others wait for
        /// their folders.
        /// </summary>
        [Fact]
        public void EveryCommandPathNamesAPublicCommandOrAFolderNotBuiltYet()
        {
            // Walks up at most five levels from the test output folder to find
            // src/RevitTools.csproj. First throws if none of the candidate paths exists.
            var src = Path.GetDirectoryName(new[] { ".", "..", "../..", "../../..", "../../../..", "../../../../.." }
                .Select(up => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, up, "src/RevitTools.csproj")))
                .First(File.Exists));
            var notBuilt = XDocument.Load(Path.Combine(src, "RevitTools.csproj")).Descendants("NotBuilt")
                .SelectMany(item => ((string)item.Attribute("Include")).Split(';')).Where(p => p.EndsWith("/**")).Select(p => p.Substring(0, p.Length - 2)).ToList();
            // Null entries in the panel lists are skipped.
            var features = Dataset.Panels.Concat(Dataset.PanelsMEP).Where(panel => panel != null).SelectMany(panel => panel.Items).ToList();
            Assert.NotEmpty(features);
            foreach (var feature in features)
            {
                var type = typeof(AddIn).Assembly.GetType(feature.CommandPath);
                // Drops the first namespace segment and the class name. For example,
                // "RevitTools.PanelViews.FocusOnItem.Command" gives "PanelViews/FocusOnItem/".
                var folder = string.Join("/", feature.CommandPath.Split('.').Skip(1).Reverse().Skip(1).Reverse()) + "/";
                if (type == null)
                    Assert.True(notBuilt.Any(folder.StartsWith), $"{feature.CommandPath} is not in the assembly");
                else
                    Assert.True(type.IsPublic && typeof(IExternalCommand).IsAssignableFrom(type), feature.CommandPath);
            }
        }
    }

    public class LicensingTests
    {
        [Fact]
        public void RegisterActionRunsAtOnceDuringStartUpAndLaterThroughTheExternalEvent()
        {
            var revitTools = new Internal.RevitTools(new UIControlledApplication());
            // The flag starts true, so the first assert also proves the action ran.
            bool throughHandler = true;
            // Before Started, RegisterAction runs the action directly, so LicenseHandler is not on
            // the call stack.
            revitTools.RegisterAction(() => throughHandler = new StackTrace().GetFrames().Any(f => f.GetMethod().DeclaringType == typeof(LicenseHandler)));
            Assert.False(throughHandler);

            revitTools.Started();
            revitTools.RegisterAction(() => throughHandler = new StackTrace().GetFrames().Any(f => f.GetMethod().DeclaringType == typeof(LicenseHandler)));
            Assert.True(throughHandler);
        }

        [Fact]
        public void ARequestFiresItsEventOnce()
        {
            int accountChanged = 0, licenseChanged = 0;
            var notificator = new Notificator(new Events { AccountChanged = () => accountChanged++, LicenseChanged = () => licenseChanged++ });

            notificator.MakeRequest(RequestId.LicenseChanged);
            // RequestId.None fires no event, which leaves the counts at (0, 1).
            notificator.MakeRequest(RequestId.None);

            Assert.Equal((0, 1), (accountChanged, licenseChanged));
        }

        [Fact]
        public void WithoutLicenceTheLicensedUIIsHiddenAndLicensedTypesRefuse()
        {
            Assert.False(Internal.Licensing.ShowUI());
            Assert.True(Internal.Licensing.ShowUI(false));
            Assert.False(Internal.Licensing.ShowUI(true));
            // Licensed types refuse in their static initializer, so the LicenseException arrives
            // wrapped in a TypeInitializationException.
            var refusal = Assert.Throws<TypeInitializationException>(() => new PanelViews.FocusOnItem.Command());
            Assert.IsType<LicenseException>(refusal.InnerException);
        }

        /// <summary>
        /// The licence server refuses: no trial runs, so a button carries the not-licensed mark, and
        /// no feature is licensed after the start unless it is free.
        /// </summary>
        [Fact]
        public void WithoutLicenceAButtonCarriesTheNotLicensedMarkAndTheStartLicensesNoFeature()
        {
            // Text in buttons is switched on so the not-licensed mark is visible in the button
            // text.
            Settings.Default.UseTextInButton = true;
            Settings.Default.Save();
            // Under Mono the start stops where the ribbon first makes a panel (WPF).
            try { new AddIn().OnStartup(new UIControlledApplication()); } catch (TypeLoadException) { }

            var levelManager = PanelProject.PanelProject.LevelManager;
            var button = (ButtonData)new Internal.UI.Toolbars.RibbonButton(levelManager).RibbonItemData;

            Assert.Equal("NotLicensed - " + levelManager.Text, button.Text);
            Assert.False(levelManager.IsActive || TrialExperienceFramework.Persistence.TrialExpired);
            var features = Dataset.Panels.Concat(Dataset.PanelsMEP).Where(panel => panel != null).SelectMany(panel => panel.Items);
            Assert.All(features.Where(feature => feature.RequiredLicenseType != LicenseType.Free), feature => Assert.False(feature.IsLicensed));
        }

        [Fact]
        public void AccountDetailsShowNoLicenceFromTheClientsState()
        {
            Internal.Licensing.Initialize();

            var viewModel = new PanelAccount.AccountDetails.VM_AccountDetails();

            Assert.Equal(LicenseType.Invalid, viewModel.Account.LicenseType);
            Assert.Null(viewModel.Account.ExpirationDate);
            // RemainingDays is text, so "0" is compared as a string.
            Assert.Equal("0", viewModel.RemainingDays);
        }
    }
}
