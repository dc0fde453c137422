/*
 * Holds the ribbon tabs and offers tab lookup, localization and handlers for license-type and
 * account changes. Every method body is empty or returns null, so RibbonTabs stays null and
 * GetRibbonTab returns null for any tab.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace RevitTools.Internal
{
    public class Toolbars
    {
        public List<RibbTab> RibbonTabs;

        public Toolbars()
        {
            
        }

        private void InitializeProperties()
        {

        }

        private void InitializeToolbars()
        {

        }

        private void InitializeToolbar(RibbTabs ribbonTab)
        {

        }

        private void UpdateAccountPanels(bool isEnabled)
        {

        }

        private void UpdateImages()
        {

        }

        private void ExplicitActions()
        {

        }

        private void CheckUpdate()
        {

        }

        public RibbTab GetRibbonTab(RibbTabs ribbonTab)
        {
            return null;
        }

        public void UpdateLocalization()
        {

        }

        /// <summary>
        /// Uses the (object sender, T args) handler shape so it can be attached to an event, and it
        /// ignores both arguments.
        /// </summary>
        public void LicenseTypeChanged(object sender, LicenseType e)
        {

        }

        public void AccountChanged(object sender, Account account)
        {

        }
    }
}
