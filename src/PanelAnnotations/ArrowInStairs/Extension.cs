using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{
    public static class Extension
    {
        /// <summary>
        /// Returns vec2 - vec1, the vector pointing from vec1 to vec2.
        /// </summary>
        public static XYZ GetVectorTo(this XYZ vec1,XYZ vec2)
        {
            return new XYZ(vec2.X - vec1.X, vec2.Y - vec1.Y, vec2.Z - vec1.Z);
        }

        /// <summary>
        /// Returns the first type whose name matches exactly, case-sensitive, or null when none
        /// does.
        /// </summary>
        public static TextNoteType GetTextNoteType(this Document document, string typeName)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfClass(typeof(TextNoteType));
            foreach (Element TypeText in collector)
            {
                if (TypeText.Name == typeName)
                {
                    return TypeText as TextNoteType;
                }
            }
            return null;
        }

        public static List<Element> GetTextNoteCollector(this Document document)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfCategory(BuiltInCategory.OST_TextNotes);
            collector.OfClass(typeof(TextNote));

            return collector.ToList();
        }

        /// <summary>
        /// Parses with the current culture. Null or unparsable text gives 0, so a decimal separator
        /// that differs from the culture's can turn a setting into 0.
        /// </summary>
        public static double ToDouble(this string value)
        {
            double converted;
           double.TryParse(value, out converted);

            return converted;
        }
    }
}
