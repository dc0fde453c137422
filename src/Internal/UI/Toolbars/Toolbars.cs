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
                var defaults = Properties.Settings.Default.PropertyValues;
                Properties.Settings.Default.Reset();
                foreach (System.Configuration.SettingsPropertyValue sp in defaults)
                {
                    try
                    {
                        if (sp.Property.Name == "Version" || sp.Property.Name == "LicenseNumber" ||
                            sp.Property.Name == "IxsatoUser" || sp.Property.Name == "Id") continue;
                        Properties.Settings.Default[sp.Property.Name] = sp.Property.DefaultValue;
                    }
                    catch
                    {
                        System.Diagnostics.Debug.WriteLine("Settings Default:" + sp.Property.Name);
                    }
                }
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

        public void LicenseTypeChanged(object sender, LicenseType e)
        {
        }

        public void AccountChanged(object sender, Account account)
        {
        }
    }
}
