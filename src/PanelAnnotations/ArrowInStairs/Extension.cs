using System;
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
        /// Parses with en-US, as Properties.txt is written ("1.2"). Null or unparsable text gives 0.
        /// </summary>
        public static double ToDouble(this string value)
        {
            double converted;
           double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out converted);

            return converted;
        }

        public static double ConvertRadiansToDegrees(this double radians)
        {
            return radians * 180 / Math.PI;
        }

        public static double ConvertDegreesToRadians(this double degrees)
        {
            return degrees * Math.PI / 180;
        }

        /// <summary>
        /// The angle from this heading to the other, both in radians, folded into 0 to π.
        /// </summary>
        public static double GetAngleTo(this double angle, double other)
        {
            double difference = Math.Abs(other - angle) % (2 * Math.PI);
            return difference > Math.PI ? 2 * Math.PI - difference : difference;
        }

        /// <summary>
        /// The angle brought into 0 to 2π.
        /// </summary>
        public static double GetPrecentOverSample(this double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>
        /// The plan angle of the vector from the X axis, from 0 to 2π.
        /// </summary>
        public static double GetAngleOfVectorFromXAxia(this XYZ vector)
        {
            return Math.Atan2(vector.Y, vector.X).GetPrecentOverSample();
        }

        /// <summary>
        /// Pins the arrow symbol of the group, so it is not moved apart from its labels.
        /// </summary>
        public static void pinSymbol(this FamilyInstance group, AnnotationSymbol symbol)
        {
            symbol.Pinned = true;
        }
    }
}
