using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Internal.Data {
    /// <summary>
    /// Provide access to interfaces => all buttons
    /// </summary>
    public class Dataset {
        /// <summary>
        /// Both tab lists hold the same PanelSettings and PanelFeedback instances. A change to
        /// either panel's features shows up on both tabs. The list order here is the order in which
        /// panels and their features are listed.
        /// </summary>
        public static List<PanelData> Panels = new List<PanelData> {
            PanelTracker.PanelTracker.Instance, PanelProject.PanelProject.Instance, PanelFilter.PanelFilter.Instance,
            PanelManage.PanelManage.Instance, PanelParameters.PanelParameters.Instance, PanelSchedules.PanelSchedules.Instance,
            PanelCivil3D.PanelCivil3D.Instance, PanelModify.PanelModify.Instance, PanelRooms.PanelRooms.Instance,
            PanelDimensions.PanelDimensions.Instance, PanelDescription.PanelDescription.Instance, PanelText.PanelText.Instance,
            PanelLegends.PanelLegends.Instance, PanelSheets.PanelSheets.Instance, PanelViews.PanelViews.Instance,
            PanelSettings.PanelSettings.Instance, PanelHelp.PanelHelp.Instance, PanelFeedback.PanelFeedback.Instance
        };

        /// <summary>
        /// This panel list is returned for every tab except Tab.RevitTools.
        /// </summary>
        public static List<PanelData> PanelsMEP = new List<PanelData> {
            PanelModifyMEP.PanelModifyMEP.Instance, PanelConnect.PanelConnect.Instance, PanelDescriptionMEP.PanelDescriptionMEP.Instance,
            PanelInsulation.PanelInsulation.Instance, PanelParametersMEP.PanelParametersMEP.Instance, PanelOpenings.PanelOpenings.Instance,
            PanelSettings.PanelSettings.Instance,
            PanelFeedback.PanelFeedback.Instance
        };

        /// <summary>
        /// Get panels for a tab
        /// </summary>
        public static List<PanelData> GetTabPanels(Tab ribbonTab) {
            #region RevitTools
            // Only Tab.RevitTools selects the general panels. Any other Tab value, including ones
            // added later, falls through to PanelsMEP.
            if (ribbonTab == Tab.RevitTools) return Panels;
            #endregion
            return PanelsMEP;
        }

        /// <summary>
        /// Get features for a tab
        /// </summary>
        public static List<FeatureData> GetTabFeatures(Tab ribbonTab) {
            // The result is a new list, flattened in panel order and then in feature order.
            // GetTabPanels itself hands back the shared static list, so edits to that list affect
            // every caller.
            return GetTabPanels(ribbonTab).SelectMany(f => f.ListFeatures.Select(p => p.Feature)).ToList();
        }

        /// <summary>
        /// Get collection of all features
        /// </summary>
        public static List<FeatureData> GetCollection() {
            // Concat keeps duplicates. Features of panels listed on both tabs (Settings, Feedback)
            // appear twice, with the general tab's features first. A panel whose licence check
            // refuses is null and has none.
            return Panels.Where(p => p != null).SelectMany(p => p.ListFeatures.Select(f => f.Feature))
                .Concat(PanelsMEP.Where(p => p != null).SelectMany(p => p.ListFeatures.Select(f => f.Feature))).ToList();
        }

    }
}
