using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Helpers of the doors tool: messages, points and vectors, the door's reference in a view and
    /// the storage of its switch. The markers it draws while it works go to the debug log.
    /// </summary>
    public static class Helpers
    {
        public static void ToErrorLog(this Exception exception)
        {
            Trace.WriteLine($"{DateTime.Now:s} {exception}");
        }

        public static void ToMessageBox(this string message)
        {
            TaskDialog.Show(Updater.Name, message);
        }

        public static void ToWindow(this string message)
        {
            TaskDialog.Show(Updater.Name, message);
        }

        public static void ToWindow(this View view)
        {
            Trace.WriteLine($"{Updater.Name}: {view.Name}");
        }

        public static double ToDouble(this string text)
        {
            return double.Parse(text, CultureInfo.CurrentCulture);
        }

        public static UV ToUv(this XYZ point) => new UV(point.X, point.Y);

        public static XYZ ToXYZ(this UV point) => new XYZ(point.U, point.V, 0);

        /// <summary>
        /// The point moved along X to the given U.
        /// </summary>
        public static XYZ ToXYZ(this XYZ point, double u) => new XYZ(u, point.Y, point.Z);

        public static bool IsValid(this XYZ point) => point != null;

        public static bool IsValid(this Element element) => element != null && element.IsValidObject;

        /// <summary>
        /// The plan direction at right angles to the point seen as a vector.
        /// </summary>
        public static XYZ GetNormalOrientation(this XYZ vector) => new XYZ(-vector.Y, vector.X, 0).Normalize();

        public static bool IsParallels(this XYZ vector, XYZ other) => vector.CrossProduct(other).GetLength() < 1e-9;

        public static XYZ AbsoluteValue(this XYZ point) => new XYZ(Math.Abs(point.X), Math.Abs(point.Y), Math.Abs(point.Z));

        public static void ToPoint(this XYZ point, Document document, Color color)
        {
            Trace.WriteLine($"{Updater.Name}: point {point} ({color.Red},{color.Green},{color.Blue}) in {document.Title}");
        }

        public static void ToVector(this XYZ vector, XYZ origin, View view)
        {
            Trace.WriteLine($"{Updater.Name}: vector {vector} at {origin} in {view.Name}");
        }

        public static void ToLine(this XYZ start, XYZ direction, XYZ end, Document document, Color color = null)
        {
            Trace.WriteLine($"{Updater.Name}: line {start} {direction} {end} in {document.Title}");
        }

        /// <summary>
        /// The chord of the arc: the distance between its end points.
        /// </summary>
        public static double Distance(this Arc arc) => arc.GetEndPoint(0).DistanceTo(arc.GetEndPoint(1));

        /// <summary>
        /// The hinge of the door in the view: the centre of the longest arc it draws there; it is on
        /// the left side when it lies against the hand orientation. Null when the door draws no arc.
        /// </summary>
        public static XYZ GetReference(this FamilyInstance door, View view, out bool isLeftSide)
        {
            List<Arc> arcs = door.GetArcs(view);
            isLeftSide = false;
            if (arcs.Count == 0)
                return null;
            XYZ hinge = arcs.GetLongest().Center;
            isLeftSide = (hinge - ((LocationPoint)door.Location).Point).DotProduct(door.HandOrientation) < 0;
            return hinge;
        }
    }

    public static class Reference
    {
        /// <summary>
        /// The point at the radius from the reference along the normal, on the side away from the
        /// location.
        /// </summary>
        public static XYZ LeftSide(XYZ location, XYZ reference, double radius, XYZ normal)
        {
            XYZ side = (reference - location).DotProduct(normal) < 0 ? -normal : normal;
            return reference + side * radius;
        }
    }

    /// <summary>
    /// The doors among the added elements.
    /// </summary>
    public class AddedElementsFilter
    {
        private readonly Document Document;

        public AddedElementsFilter(Document document)
        {
            Document = document;
        }

        public List<ElementId> GetAddedModifiedElements(ICollection<ElementId> ids)
        {
            var doors = new ElementCategoryFilter(BuiltInCategory.OST_Doors);
            return ids.Where(id => Document.GetElement(id) is FamilyInstance door && doors.PassesFilter(door)).ToList();
        }
    }

    /// <summary>
    /// The entity of the doors schema on the document's data storage of the given name.
    /// </summary>
    public class ExtensibleStorageEntity
    {
        private readonly Document Document;
        private readonly string StorageName;

        public ExtensibleStorageEntity(Document document, string storageName)
        {
            Document = document;
            StorageName = storageName;
        }

        public void SetEntity(Entity entity)
        {
            DataStorage storage = new FilteredElementCollector(Document).OfClass(typeof(DataStorage))
                .Cast<DataStorage>().FirstOrDefault(s => s.Name == StorageName);
            if (storage == null)
            {
                storage = DataStorage.Create(Document);
                storage.Name = StorageName;
            }
            storage.SetEntity(entity);
        }
    }

    /// <summary>
    /// The numbered texts of the tool. The first commit gives none of them, so each is its own name.
    /// </summary>
    public static class Language
    {
        public const string m391_Doors = nameof(m391_Doors);
    }
}

namespace RevitTools.Controls
{
    public enum CustomResult
    {
        Ok,
        Cancel
    }

    /// <summary>
    /// Asks whether the doors updater may be switched on.
    /// </summary>
    public class EnableUpdaterWindow
    {
        public CustomResult ShowWindow()
        {
            return TaskDialog.Show(RevitTools.PanelParameters.Doors.Updater.Name, RevitTools.PanelParameters.Doors.Language.m391_Doors) == TaskDialogResult.Ok
                ? CustomResult.Ok
                : CustomResult.Cancel;
        }
    }
}
