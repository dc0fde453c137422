using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters;

namespace RevitTools.PanelDescription.ArrowInStairs
{
    public static class Extension
    {
        public static XYZ GetVectorTo(this XYZ vec1, XYZ vec2)
        {
            // This gives the direction from vec1 to vec2. For example, (1,0,0) to (4,2,0) gives
            // (3,2,0).
            return (vec2 - vec1);
        }

        public static TextNoteType GetTextNoteType(this Document document, string typeName)
        {
            var collector = new FilteredElementCollector(document)
                .OfClass(typeof(TextNoteType));

            // This is a linear scan, and the first type whose name matches exactly wins.
            foreach (var textNoteType in collector)
            {
                if (textNoteType.Name == typeName)
                    return textNoteType as TextNoteType;
            }

            return null;
        }

        public static List<Element> GetTextNoteCollector(this Document document)
        {
            List<Element> textNoteCollector = (from x in (new FilteredElementCollector(document)).OfClass(typeof(TextNote)).OfCategory(BuiltInCategory.OST_TextNotes) select x).ToList<Element>();
            return textNoteCollector;
        }

        public static double ToDouble(this string value)
        {
            // With en-US, "0.5" gives 0.5 on any Windows locale, but "0,5" reads the comma as a
            // thousands separator and gives 5. A null value gives 0.
            return Convert.ToDouble(value, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
        }
    }
}
