using Autodesk.Revit.DB;
using System.Linq;

namespace RevitTools.Helpers
{
    /// <summary>
    /// Names the program gives its own parameters.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The shared parameter that holds the group number of a schedule row.
        /// </summary>
        public const string GroupNumber = "GroupNumber";
    }

    public static class Helper
    {
        public static Document GetDocument(this Element element)
        {
            return element.Document;
        }

        public static System.Drawing.Bitmap ToBitmap(this System.Drawing.Image image)
        {
            return new System.Drawing.Bitmap(image);
        }

        /// <summary>
        /// The schedule (no template) with the given name, or null.
        /// </summary>
        public static ViewSchedule GetViewSchedule(this Document document, string name)
        {
            return new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>()
                .FirstOrDefault(s => !s.IsTemplate && s.Name == name);
        }

        /// <summary>
        /// The element's parameter of that name, or else its type's; null when neither has it.
        /// </summary>
        public static Parameter GetParameterByName(this Element element, Document document, string name)
        {
            return element.LookupParameter(name) ?? document.GetElement(element.GetTypeId())?.LookupParameter(name);
        }
    }
}
