using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools
{
    public static class Extensions
    {
        /// <summary>
        /// Elements of the document that are no element types, of the given class when one is given.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IList<Element> GetCol(this Document document, Type type = null)
        {
            var collector = new FilteredElementCollector(document);
            return type == null
                ? collector.WhereElementIsNotElementType().ToElements()
                : collector.OfClass(type).ToElements();
        }

        public static List<T> GetElements<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// Zooms the open window of the view to fit its content.
        /// </summary>
        public static void ZoomToFit(this View view)
        {
            new UIDocument(view.Document).GetOpenUIViews().FirstOrDefault(v => v.ViewId == view.Id)?.ZoomToFit();
        }

        /// <summary>
        /// An instance's transform; any other element stands in model coordinates.
        /// </summary>
        public static Transform GetTransform(this Element element)
        {
            return (element as Instance)?.GetTransform() ?? Transform.Identity;
        }

        /// <summary>
        /// A slab's shape is edited along the vertical.
        /// </summary>
        public static XYZ GetVerticalProjectionDirectionOfSlabShapeEditing(this Floor floor)
        {
            return XYZ.BasisZ;
        }

        /// <summary>
        /// The direction the view looks in, whatever the direction it is asked about.
        /// </summary>
        public static XYZ GetViewDirection(this View view, XYZ direction)
        {
            return view.ViewDirection;
        }

        /// <summary>
        /// A room is closed when it is placed and its boundary encloses an area.
        /// </summary>
        public static bool isClosed(this Room room)
        {
            return room != null && room.Location != null && room.Area > 0;
        }

        /// <summary>
        /// The id's number, as the API of 2024 and later gives it.
        /// </summary>
        public static long ToLong(this ElementId id)
        {
            return id.Value;
        }

        /// <summary>
        /// The built-in category of the element's category, when it has one.
        /// </summary>
        public static bool TryGetBuiltInCategory(this Element element, out BuiltInCategory builtInCategory)
        {
            builtInCategory = element.Category?.BuiltInCategory ?? BuiltInCategory.INVALID;
            return builtInCategory != BuiltInCategory.INVALID;
        }

        /// <summary>
        /// The id as the integer the storage keeps.
        /// </summary>
        public static int GetIdValue(this ElementId id)
        {
            return id.IntegerValue;
        }

        /// <summary>
        /// True when the numbers differ by less than the tools' tolerance.
        /// </summary>
        public static bool IsSimilarTo(this double number, double other)
        {
            return Math.Abs(number - other) < App.thisApp.Settings.Tolerance;
        }

        /// <summary>
        /// A length in feet (Revit's internal unit) in millimetres.
        /// </summary>
        public static bool IsAlmostZero(this double number) => Math.Abs(number) < 1e-9;

        /// <summary>
        /// -1 for a negative number, else 1.
        /// </summary>
        public static int GetDirectionForValue(this double number) => number < 0 ? -1 : 1;

        public static bool IsBetween(this double number, double min, double max) => number >= min && number <= max;

        public static double CalculateAngle(this XYZ vector, XYZ other) => vector.AngleTo(other);

        public static bool IsMatch(this XYZ point, XYZ other) => point.IsAlmostEqualTo(other);

        /// <summary>
        /// The largest of the coordinates' sizes.
        /// </summary>
        public static double CalculateMaxParameter(this XYZ vector) => Math.Max(Math.Abs(vector.X), Math.Max(Math.Abs(vector.Y), Math.Abs(vector.Z)));

        public static double CalculateDistance(this XYZ point, XYZ other) => point.DistanceTo(other);

        public static double ToMilimeters(this double feet)
        {
            return feet * 304.8;
        }

        /// <summary>
        /// Alphabetical order of the key in the current culture.
        /// </summary>
        public static IOrderedEnumerable<T> OrdAlpha<T>(this IEnumerable<T> source, Func<T, string> key)
        {
            return source.OrderBy(key, StringComparer.CurrentCulture);
        }

        /// <summary>
        /// The opening's own detail, now pending in ProstupyCacheModel: its instance changed.
        /// </summary>
        public static List<PanelOpenings.Openings.ProstupDetail> FindInstersectingProstups(this FamilyInstance fi, Document document)
        {
            var pds = new List<PanelOpenings.Openings.ProstupDetail>();
            if (BIMBI.ProstupyCacheModel.GetProstups(document).TryGetValue(fi.Id, out var pd))
                pds.Add(pd);
            BIMBI.ProstupyCacheModel.AddPending(document, pds);
            return pds;
        }
    }
}
