using System;
using System.IO;

namespace RevitTools.Internal.UI {
    /// <summary>
    /// An icon set comes either from a source directory or from a library description plus theme
    /// and version.
    /// </summary>
    public class IconSet {
        System.UriKind UriKind;

        /// <summary>
        /// The light or dark theme
        /// </summary>
        public Theme Theme;

        /// <summary>
        /// The version of the icons
        /// </summary>
        public string Version;

        /// <summary>
        /// The source path of the Icon Set
        /// </summary>
        string SourcePath;

        /// <summary>
        /// The description of the Icon Set, as used internally
        /// </summary>
        string InternalDescription;

        /// <summary>
        /// Pack paths of one button's own icons, light and dark, large and small
        /// </summary>
        public string IconString32, IconString32Dark, IconString16, IconString16Dark;

        /// <summary>
        /// The feature whose button shows the icons above
        /// </summary>
        string IconFeatureName;

        /// <summary>
        /// Create a new instance of a button data icon set. 
        /// </summary>
        public IconSet(string sourceDirectory) {
        }

        /// <summary>
        /// Create a new instance of a button data icon set with a string description and theme value ("FromLibrary")
        /// </summary>
        public IconSet(string description, Theme theme, string version) {
        }

        /// <summary>
        /// Get the internal description based on theme
        /// </summary>
        string ToString(Theme theme) {
            // This is a private overload taking a Theme, not an override of object.ToString.
            // String conversion of an IconSet never reaches it.
            return null;
        }

        /// <summary>
        /// Gets the ImageUri for an icon
        /// </summary>
        public Uri GetImageUri(string imageName, bool isLicensed) {
            // isLicensed chooses between the licensed and unlicensed image locations. A button
            // given its own icons gets them; the others keep theirs.
            if (IconFeatureName == null || imageName != IconFeatureName + ".png") return null;
            return new Uri("pack://application:,,," + (Theme == Theme.Dark ? IconString32Dark : IconString32));
        }

        /// <summary>
        /// Shows the icons above on the feature's button
        /// </summary>
        public void UpdateIcon(string featureName) {
            IconFeatureName = featureName;
            Licensing.ChangeImages(this);
        }

        /// <summary>
        /// GetAccess the Image Source for an Icon Set path for Light/Dark Licensed or Unlicensed.
        /// </summary>
        string GetLicensePath(bool isLicensed) {
            return null;
        }

        /// <summary>
        /// Provide external access to description
        /// </summary>
        public string Description {
            get {
                return null;
            }
        }

        /// <summary>
        /// Provide external access to path
        /// </summary>
        public string Path {
            get {
                return null;
            }
        }
    }
}
