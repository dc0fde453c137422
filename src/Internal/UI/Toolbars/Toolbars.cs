using Autodesk.Revit.UI;
using RevitTools.Core.Common;
using RevitTools.Internal.Data;
using RevitTools.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MessageBox = LanraTec.WPFMessage.MessageBox;

namespace RevitTools.Internal.UI.Toolbars
{
    /// <summary>
    /// Owns the ribbon tabs. Constructing it builds the tabs and wires up the licence events.
    /// </summary>
    public class Toolbars
    {
        public List<RibbTab> RibbonTabs;

        public Toolbars()
        {
            RibbonTabs = new List<RibbTab>();

            Licensing.ImagesChanged += (sender, iconSet) => UpdateRunningImages(iconSet);
            InitializeProperties();
        }
        
        private void InitializeProperties()
        {
            // A failure during setup shows a crash message instead of propagating into the host
            // application's startup.
            try
            {
                InitializeToolbars();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    (string)Properties.Settings.Default.KeyCrash,
                    MessageBox.MessageBoxButtons.OK,
                    (string)Properties.Settings.Default.KeyError,
                    RevitTools.Instance.CachedImages.ErrorSymbol);
            }
        }

        private void InitializeToolbars()
        {
            Licensing.LicenseTypeChanged += LicenseTypeChanged;
            // Runs before the tabs are built, so they read settings after any reset.
            CheckUpdate();
            
            //Creamos cada una de las pestañas de la cinta
            InitializeToolbar(Tab.BIMTools);
            InitializeToolbar(Tab.AllElements);
            InitializeToolbar(Tab.AddIns);

            RevitTools.Instance.Control(Name.Licence);

            Licensing.AccountChanged += AccountChanged;
        }
        
        private void InitializeToolbar(Tab ribbonTab)
        {
            RibbonTabs.Add(new RibbTab(ribbonTab));
        }

        private void UpdateRunningImages(IconSet iconSet)
        {
            RibbonTabs.ForEach(ribbonTab => ribbonTab.UpdateImages(iconSet));
        }

        private void CheckUpdate()
        {
            // When the stored version differs from the running one, the user sees a notice and
            // settings go back to their defaults before saving.
            if (Properties.Settings.Default.Version != RevitTools.Instance.Version)
            {
                MessageBox.Show(Properties.Settings.Default.KeyNewVersion2 + "\n " + RevitTools.Instance.Version);
                // The licence and user settings survive the reset; the new version is stored so
                // the notice shows once.
                var kept = new[] { "LicenseNumber", "IxsatoUser", "Id" }.ToDictionary(name => name, name => Properties.Settings.Default[name]);
                Properties.Settings.Default.Reset();
                foreach (var setting in kept)
                    Properties.Settings.Default[setting.Key] = setting.Value;
                Properties.Settings.Default.Version = RevitTools.Instance.Version;
                Properties.Settings.Default.Save();
            }
        }

        public RibbTab GetRibbonTab(Tab ribbonTab)
        {
            return RibbonTabs.FirstOrDefault(rT => rT.RibbonTab == ribbonTab);
        }

        public void UpdateLocalization()
        {
            RibbonTabs.ForEach(ribbonTab => ribbonTab.UpdateLocalization());
        }

        public void UpdateImages(IconSet iconSet)
        {
            // The resolution choice is left to Helper for each tab. The ImagesChanged handler
            // calls the tabs' UpdateImages directly instead.
            RibbonTabs.ForEach(ribbonTab => Helper.UpdateImageResolution(ribbonTab, iconSet));
        }

        /// <summary>
        /// The buttons' images show whether their features are licensed.
        /// </summary>
        public void LicenseTypeChanged(object sender, LicenseType e)
        {
            RibbonTabs.ForEach(ribbonTab => ribbonTab.UpdateImages());
        }

        public void AccountChanged(object sender, Account account)
        {
            RibbonTabs.ForEach(ribbonTab => ribbonTab.UpdateLocalization());
        }
    }
}
