using Autodesk.Revit.UI;
using RevitTools.Core.Common;
using RevitTools.Internal.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Internal.UI.Toolbars
{
    /// <summary>
    /// One ribbon tab and its panels. Tab.AllPanels creates no tab of its own: it builds panels for
    /// every other Tab value and sets visibility for all ribbon tabs.
    /// </summary>
    public class RibbTab
    {
        string Name;
        public Tab RibbonTab;
        List<RibbPanel> Panels;
        /// <summary>
        /// Returns the tab name, or an empty string while Name is still null.
        /// </summary>
        public string RegistryKey { 
            get {
                List<string> list = new List<string>();
                if (Name != null) list.Add(Name);
                return string.Join("\\", list.ToArray());
            }
        }

        public RibbTab(Tab ribbonTab)
        {
            RibbonTab = ribbonTab;
            // Tab, panels and rename handler are passed to RegisterAction as one action so they
            // are set up in this order.
            RevitTools.Instance.RegisterAction(() =>
            {
                CreateRibbonTab();
                CreateRibbonPanels();
                UpdateTabName();
            });
            CheckVisibility();
            Licensing.InformationChanged += (sender, args) => CheckVisibility();
        }

        private void CreateRibbonTab()
        {
            // AllPanels has no tab of its own, so Name stays null.
            if (RibbonTab == Tab.AllPanels) return;

            Name = RibbonTab.GetDescription();
            // Add-Ins is Revit's own tab and is not created here.
            if (RibbonTab != Tab.AddIns)
            {
                // Errors are swallowed so that an already existing tab does not stop panel
                // creation.
                try
                {
                    RevitTools.Instance.UiControlledApplication.CreateRibbonTab(Name);
                }
                catch { }
            }
        }

        private void CreateRibbonPanels()
        {
            Panels = new List<RibbPanel>();

            if (RibbonTab == Tab.AllPanels)
            {
                // Each Tab value except AllPanels gets its panels, placed on the tab named by that
                // value's description.
                foreach (Tab item in Enum.GetValues(typeof(Tab)))
                {
                    if (item == Tab.AllPanels) continue;
                    Data.Settings.GetSettings(item).ForEach(panelData => Panels.Add(new RibbPanel(panelData, item.GetDescription())));
                }
            }
            else Data.Settings.GetSettings(RibbonTab).ForEach(panelData => Panels.Add(new RibbPanel(panelData, Name)));
        }

        private void UpdateTabName()
        {
            // AllPanels and Add-Ins get no handler here; Add-Ins panels subscribe themselves in
            // RibbPanel.
            if (RibbonTab == Tab.AllPanels || RibbonTab == Tab.AddIns) return;
            RevitTools.Instance.UiControlledApplication.ViewActivated += (sender, e) =>
            {
                Panels.ForEach(panel => panel.UpdateName());
            };
        }

        private void CheckVisibility()
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                if (RibbonTab == Tab.AllPanels)
                {
                    Array.ForEach(RevitTools.Instance.UiControlledApplication.GetRibbonTabNames(), ribbonTabName =>
                    {
                        RevitTools.Instance.UiControlledApplication.SetRibbonTabVisibility(ribbonTabName, Licensing.ShowUI());
                        System.Diagnostics.Debug.WriteLine($"* Tab {ribbonTabName } {(Licensing.ShowUI()?"1":"0")} ");
                    });
                }
                else
                {
                    bool visible = Licensing.ShowUI();
                    if (RevitTools.Instance.UiControlledApplication.GetRibbonTabNames().Contains(Name) != visible)
                    {
                        RevitTools.Instance.UiControlledApplication.SetRibbonTabVisibility(Name, visible);
                        System.Diagnostics.Debug.WriteLine($"*1 Tab {Name } {(Licensing.ShowUI()?"1":"0")} ");
                    }
                }
            });
        }

        /// <summary>
        /// Panels are searched in creation order, and the first match wins.
        /// </summary>
        private Button GetButton(string featureName)
        {
            if (Panels == null) return null;
            foreach (RibbPanel panel in Panels)
            {
                Button button = panel.GetButton(featureName);
                if (button == null) continue;
                return button;
            }
            return null;
        }

        public void UpdateLocalization()
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                if (RibbonTab == Tab.AllPanels) return;
                RevitTools.Instance.UiControlledApplication.GetRibbonPanels(Name).ForEach(a => System.Diagnostics.Debug.WriteLine($" Panels => '{a.Name}'"));
                Panels.ForEach(panel => panel.UpdateName());
            });
        }

        public void UpdateImages()
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                if (RibbonTab == Tab.AllPanels) return;
                Panels.ForEach(panel => panel.UpdateImages());
            });
        }

        public void UpdateImages(IconSet iconSet)
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                if (RibbonTab == Tab.AllPanels) return;
                Panels.ForEach(panel => panel.UpdateImages(iconSet));
            });
        }

        /// <summary>
        /// Runs at once rather than through RegisterAction. Does nothing if Name is not among the
        /// listed tabs; true shows the tab.
        /// </summary>
        public void HideTab(bool value)
        {
            if (System.Array.IndexOf(RevitTools.Instance.UiControlledApplication.GetRibbonTabNames(), Name) == -1) return;
            RevitTools.Instance.UiControlledApplication.SetRibbonTabVisibility(Name, value);
        }

        public void HideButton(string featureName, bool value)
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                Button button = GetButton(featureName);
                if (button == null) return;
                button.Visible = value;
            });
        }

        public void ChangeButtonImage(string featureName, System.Windows.Media.Imaging.BitmapImage image)
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                Button button = GetButton(featureName);
                if (button == null) return;
                button.Image = image;
                button.LargeImage = image;
            });
        }

        /// <summary>
        /// When active, the image is used as given for both sizes. Otherwise it is re-encoded and
        /// decoded at 16 and 32 pixels.
        /// </summary>
        public void ChangeButtonImage(string featureName, System.Windows.Media.Imaging.BitmapImage image, bool isActive)
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                Button button = GetButton(featureName);
                if (button == null) return;
                if (isActive)
                {
                    button.Image = button.LargeImage = image;
                }
                else
                {
                    button.Image = Helper.GetPngAsByte(image) == null ? null : Helper.GetBitmapImage(new System.IO.MemoryStream(Helper.GetPngAsByte(image)), 16);
                    button.LargeImage = Helper.GetPngAsByte(image) == null ? null : Helper.GetBitmapImage(new System.IO.MemoryStream(Helper.GetPngAsByte(image)), 32);
                }
            });
        }

        public void EnableButton(string featureName, bool isEnabled)
        {
            RevitTools.Instance.RegisterAction(() =>
            {
                Button button = GetButton(featureName);
                if (button == null) return;
                button.Enabled = isEnabled;
            });
        }
    }
}
