using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;

namespace RevitTools.Internal.UI.Toolbars
{
    /// <summary>
    /// The push button of one feature: the data the ribbon item is made from, kept so its images
    /// and texts can be refreshed.
    /// </summary>
    public class RibbonButton : IStructure
    {
        public FeatureData Feature { get; }
        public string Name => Feature.Name;
        /// <summary>
        /// A single button holds no nested structures.
        /// </summary>
        public List<IStructure> Structures => null;
        public RibbonItemData RibbonItemData { get; }

        public RibbonButton(FeatureData feature)
        {
            Feature = feature;
            RibbonItemData = feature.GetPushButtonData();
            // Images are set only when buttons show icons. With text buttons, the item keeps
            // whatever GetPushButtonData gave it.
            if (!Properties.Settings.Default.UseTextInButton)
                UpdateImages();
        }

        public void UpdateImages()
        {
            SetImages(Helper.GetBitmapImage(Assembly.GetExecutingAssembly(), Feature.ImageName, ImageType.ByDefinition));
        }

        public void UpdateImages(IconSet iconSet)
        {
            SetImages(Helper.GetBitmapImage(Assembly.GetExecutingAssembly(), Feature.ImageName, iconSet));
        }

        void SetImages(System.Windows.Media.Imaging.BitmapImage image)
        {
            // Only item data derived from ButtonData works here; any other kind throws on the
            // cast.
            var buttonData = (ButtonData)RibbonItemData;
            buttonData.LargeImage = image;
            var bytes = Helper.GetPngAsByte(image);
            // The 16-pixel small image is rebuilt from the large image's PNG bytes. Without bytes,
            // the small image is cleared.
            buttonData.Image = bytes == null ? null : Helper.GetBitmapImage(new System.IO.MemoryStream(bytes), 16);
        }

        public void UpdateLocalization()
        {
            var buttonData = (ButtonData)RibbonItemData;
            // Fresh item data is made only to read the current language's texts. Only the text and
            // tooltip are copied, so the images stay as they are.
            var localized = (ButtonData)Feature.GetPushButtonData();
            buttonData.Text = localized.Text;
            buttonData.ToolTip = localized.ToolTip;
        }
    }
}
