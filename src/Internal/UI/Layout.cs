using System.Collections.Generic;

namespace RevitTools.Internal.UI {
    public class Layout {
        /// <summary>
        /// The list of available Icon Sets
        /// </summary>
        public List<IconSet> Icons = new List<IconSet>();

        /// <summary>
        /// The icon set currently in use
        /// </summary>
        public IconSet Active;

        /// <summary>
        /// The active theme
        /// </summary>
        public Theme ActiveTheme {
            // ActiveTheme is always Theme.Default, whatever set Active holds.
            get { return Theme.Default; }
        }
        

        /// <summary>
        /// GetAccess the default Icon Set (Theme.Default)
        /// </summary>
        public IconSet Default {
            // This is the icon set for Theme.Default, as opposed to GetNonThemeDefault, which
            // ignores theme.
            get {
                return null;
            }
        }

        public Layout() {
        }

        /// <summary>
        /// Gets the icon set for a specific theme and version
        /// </summary>
        IconSet GetIconSet(Theme theme, string version) {
            // Lookup needs both theme and version to match a set in Icons.
            return null;
        }

        void GetIconSets() {
        }

        void InitializeProperties() {
        }

        /// <summary>
        /// GetAccess to an unthemed Icon Set
        /// </summary>
        public IconSet GetNonThemeDefault() {
            return null;
        }
    }
}
