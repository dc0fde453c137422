using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelFeedback
{
    /// <summary>
    /// Ribbon panel for feedback; no command of it stands in this commit, so it lists no features.
    /// Dataset lists this one instance on both tabs.
    /// </summary>
    public class PanelFeedback : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelFeedback _Instance = new PanelFeedback();

        public static PanelFeedback Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Empty, not null: no command of this panel stands in this commit. A new list is built on
        /// every read.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                return new List<FeatureData>();
            }
        }

        /// <summary>
        /// Builds nothing itself; the panel is described only by Features.
        /// </summary>
        public override void Create(CreationData creationData)
        {
        }
    }
}
