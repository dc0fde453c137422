using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelHelp
{
    /// <summary>
    /// Ribbon panel for help; no command of it stands in this commit, so it lists no features. A
    /// single shared instance is exposed through Instance.
    /// </summary>
    public class PanelHelp : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelHelp _Instance = new PanelHelp();

        public static PanelHelp Instance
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
