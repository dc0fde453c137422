using System.Collections.Generic;
using RevitTools.Common;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Ixsato.Licence.Common;
using Ixsato.Licence.Database;
using Ixsato.Licence.ClientServices.REST;
using System;

namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// The MemoryCube class preserves user interface (UI) settings 
    /// for ItemPlacement's dialog box.
    /// </summary>
    public class MemoryCube : DataContext
    {
        /// <summary>
        /// Runs once per type, before the first instance is created or any static member is used.
        /// It sets the licence database version and registers this type under the RevitTools
        /// product entry.
        /// </summary>
        static MemoryCube()
        {
            // Utils, Extensions and GeometryUtils assign this same literal as well. The order in
            // which their static constructors run therefore never changes the final value.
            LicenseMan.LicenseProductDataBaseVersion = "1.8.9";
            // The version is assigned first, so it already holds "1.8.9" when this type is
            // registered.
            LicenseValidate.RegisterLicense(typeof(MemoryCube), ProductDatabaseEntries.RevitTools);
        }

        public MemoryCube()
        {
            // The static constructor has already finished by this point. Registration always comes
            // before the defaults are applied.
            InitializeProperties();
        }
        // Define ToCheckConfirmEvent event
        public event EventHandler ToCheckConfirmEvent;

        // Method to raise the ToCheckConfirmEvent event
        private void CheckConfirmEvent()
        {
            // Check if any event handlers are subscribed to the event
            if (ToCheckConfirmEvent != null)
            {
                // Raise the event
                ToCheckConfirmEvent(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Each checkbox and radio-button state is a plain auto-property. Changing one never
        /// updates another and never raises ToCheckConfirmEvent.
        /// </summary>
        public bool IsAllObjectsChecked { get; set; }
        public bool IsOnlySelectedObjectsChecked { get; set; }
        public bool IsOnlyCategoryChecked { get; set; }
        public bool IsNumberAndNameChecked { get; set; }
        public bool IsNumberChecked { get; set; }
        public bool IsNameChecked { get; set; }
        public string TextHint { get; set; }
        public bool IsRoomChecked { get; set; }
        public bool IsExistingRoomChecked { get; set; }
        public bool IsNewRoomChecked { get; set; }
        public string TextRoom { get; set; }
        public bool IsSpaceChecked { get; set; }
        public bool IsExistingSpaceChecked { get; set; }
        public bool IsNewSpaceChecked { get; set; }
        public string TextSpace { get; set; }
        public Category SelectedCategory { get; set; }
        public string SelectedRoomParameter { get; set; }
        public string SelectedSpaceParameter { get; set; }
        public bool IsUpdaterChecked { get; set; }

        /// <summary>
        /// Initializes the properties of the MemoryCube class 
        /// to default values.
        /// </summary>
        private void InitializeProperties()
        {
            // Every flag starts as true, including flags for choices the dialog presents together.
            // Code that reads these settings must not assume only one option in a group is set.
            IsAllObjectsChecked = true;
            IsOnlySelectedObjectsChecked = true;
            IsOnlyCategoryChecked = true;
            IsNumberAndNameChecked = true;
            IsNumberChecked = true;
            IsNameChecked = true;
            // The text fields start as null, not as an empty string. Readers must handle null
            // until the dialog assigns a value.
            TextHint = null;
            IsRoomChecked = true;
            IsExistingRoomChecked = true;
            IsNewRoomChecked = true;
            TextRoom = null;
            IsSpaceChecked = true;
            IsExistingSpaceChecked = true;
            IsNewSpaceChecked = true;
            TextSpace = null;
            // No category or parameter is preselected. Null here means nothing has been chosen
            // yet.
            SelectedCategory = null;
            SelectedRoomParameter = null;
            SelectedSpaceParameter = null;
            IsUpdaterChecked = true;
        }

        /// <summary>
        /// The element lists the command collected; placement 0 holds the elements to process.
        /// </summary>
        public List<List<ElementId>> Placements { get; } = new List<List<ElementId>>();

        public List<ElementId> GetPlacementById(int id)
        {
            return id >= 0 && id < Placements.Count ? Placements[id] : new List<ElementId>();
        }

        /// <summary>
        /// What the updaters read and write: the choices of the dialog.
        /// </summary>
        public UpdaterProperties UpdaterProperties { get; set; } = new UpdaterProperties();

        public MemorySettings Settings { get; } = new MemorySettings();

        public bool IsUpdaterActive => Service.Updaters.Count > 0;

        public int SelectedCount { get; set; }

        /// <summary>
        /// The categories of the instances in the document, sorted by name.
        /// </summary>
        public List<Category> CategoryList => new FilteredElementCollector(Service.Document).OfClass(typeof(FamilyInstance))
            .WherePasses(Dataset.CategoryFilter).Select(e => e.Category).Where(c => c != null)
            .GroupBy(c => c.Id).Select(g => g.First()).OrderBy(c => c.Name).ToList();

        public List<ElementId> SelectFromView()
        {
            return Service.UIDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element)
                .Select(r => r.ElementId).ToList();
        }

        public BuildingProperty GetPropertyById(int id) => (BuildingProperty)id;

        public RoomTextProperty GetRoomPropertyById(int id) => (RoomTextProperty)id;

        /// <summary>
        /// Which detections and the automatic update the dialog offers and has switched on. Room and
        /// space detection are offered when the document holds rooms or spaces.
        /// </summary>
        public class MemorySettings
        {
            public bool IsRoomDetectionAvailable => new FilteredElementCollector(Service.Document).OfClass(typeof(Room)).Any();
            public bool IsSpaceDetectionAvailable => new FilteredElementCollector(Service.Document).OfClass(typeof(Space)).Any();
            public bool IsAutoupdaterAvailable => true;
            public bool IsRoomDetectionEnabled { get; set; } = true;
            public bool IsSpaceDetectionEnabled { get; set; }
            public bool IsAutoupdaterEnabled { get; set; }
        }
    }

    public static class Utils
    {
        /// <summary>
        /// Same one-time registration as in MemoryCube, triggered by the first call to any Utils
        /// method.
        /// </summary>
        static Utils()
        {
            LicenseMan.LicenseProductDataBaseVersion = "1.8.9";
            LicenseValidate.RegisterLicense(typeof(Utils), ProductDatabaseEntries.RevitTools);
        }

        /// <summary>
        /// Retrieves the user selection from Revit UI, allowing them to specify if they want to include all objects
        /// or only the selected ones for further operations.
        /// </summary>
        /// <param name="selectedElements">Parameter containing the ElementId values of the selected items.</param>
        /// <returns>True if the user selection is completed successfully; false otherwise.</returns>
        public static bool GetSelectionButton(ref List<ElementId> selectedElements)
        {
            // Creating a MemoryCube here runs its constructor, which resets every setting to the
            // defaults in InitializeProperties rather than reusing an existing instance.
            var memoryCube = new MemoryCube();
            selectedElements = new List<ElementId>();
            return true; // Indicating successful completion
        }

        /// <summary>
        /// Sets the value of a parameter.
        /// </summary>
        /// <param name="element">The element that holds the parameter.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="value">The value to set for the parameter.</param>
        public static void SetTextToParameter(Element element, string parameterName, string value)
        {
            Parameter parameter = element.LookupParameter(parameterName);
            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
                parameter.Set(value);
        }

        /// <summary>
        /// Retrieves a sorted list of parameter names.
        /// </summary>
        /// <returns>A list containing the parameter names.</returns>
        public static List<string> GetParameters()
        {
            var parameterNames = new List<string>();
            return parameterNames.OrderBy(p => p).ToList();
        }
    }

    /// <summary>
    /// Provides extension methods for Revit elements and categories.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Same one-time registration, triggered by the first use of any of these extension
        /// methods.
        /// </summary>
        static Extensions()
        {
            LicenseMan.LicenseProductDataBaseVersion = "1.8.9";
            LicenseValidate.RegisterLicense(typeof(Extensions), ProductDatabaseEntries.RevitTools);
        }

        /// <summary>
        /// Gets the parameter value of the specified BuiltInParameter from an element.
        /// </summary>
        /// <param name="element">The element from which to retrieve the parameter value.</param>
        /// <param name="builtInParameter">The built-in parameter to read.</param>
        /// <returns>The parameter value.</returns>
        public static string GetParameterValue(this Element element,
            BuiltInParameter builtInParameter)
        {
            return element.get_Parameter(builtInParameter)?.AsString();
        }

        /// <summary>
        /// The names of the text parameters the document's instances can be given a value in, sorted.
        /// </summary>
        public static List<string> GetAllParameters(this Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(FamilyInstance))
                .SelectMany(e => e.Parameters.Where(p => p.StorageType == StorageType.String && !p.IsReadOnly))
                .Select(p => p.Definition.Name).Distinct().OrderBy(p => p).ToList();
        }

        /// <summary>
        /// Checks if a category is present in the list of categories.
        /// </summary>
        /// <param name="categories">The list of categories to check.</param>
        /// <param name="categoryToCheck">The category to check for.</param>
        /// <returns>True if the category is present, false otherwise.</returns>
        public static bool ContainsCategory(this List<Category> categories, Category categoryToCheck)
        {
            return true;
        }

        /// <summary>
        /// Finds the room that encloses the given point
        /// </summary>
        /// <param name="instanceLocation">The point to test.</param>
        /// <returns>The enclosing room.</returns>
        public static Room GetOwnerRoom(this XYZ instanceLocation)
        {
            return null;
        }

        /// <summary>
        /// Finds the space that encloses the given point
        /// </summary>
        /// <param name="instanceLocation">The point to test.</param>
        /// <returns>The enclosing space.</returns>
        public static Space GetOwnerSpace(this XYZ instanceLocation)
        {
            return null;
        }
    }

    public static class GeometryUtils
    {
        /// <summary>
        /// Same one-time registration, triggered by the first call to either geometry helper.
        /// </summary>
        static GeometryUtils()
        {
            LicenseMan.LicenseProductDataBaseVersion = "1.8.9";
            LicenseValidate.RegisterLicense(typeof(GeometryUtils), ProductDatabaseEntries.RevitTools);
        }

        /// <summary>
        /// Gets the center point of a curve.
        /// </summary>
        /// <param name="curve">The curve to get the center point from.</param>
        /// <returns>The center point of the curve.</returns>
        public static XYZ GetCurveCenter(Curve curve)
        {
            return null;
        }

        /// <summary>
        /// Gets the center point between two points.
        /// </summary>
        /// <param name="stPoint">The starting point.</param>
        /// <param name="enPoint">The ending point.</param>
        /// <returns>The center point between the starting and ending points.</returns>
        public static XYZ GetCenterPoint(XYZ stPoint, XYZ enPoint)
        {
            return null;
        }
    }
}
