using System.Reflection;
using System.Windows.Media;
using RevitTools.Internal;

namespace RevitTools.Common
{
    public static class Function
    {
        /// <summary>
        /// The icon of the windows the room-to-floor job builds: its button's image.
        /// </summary>
        public static ImageSource GetIcon()
        {
            return Internal.Helper.GetBitmapImage(Assembly.GetExecutingAssembly(), "RoomToFloor.png", ImageType.ByDefinition);
        }
    }
}
