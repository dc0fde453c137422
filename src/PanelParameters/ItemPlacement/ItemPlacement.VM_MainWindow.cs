using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelParameters.ItemPlacement;

[LicenseProvider(typeof(LicenseProvider))]
public partial class VM_MainWindow : DataContext
{
    public List<ElementId> SelectedElements;

    /// <summary>
    /// Properties are set before the lists are filled, and the handler is attached last so that the
    /// first check sees fully loaded options.
    /// </summary>
    public VM_MainWindow(MemoryCube memory)
    {
        InitializeProperties(memory);

        FillCategories();
        FillParameters();

        CheckBoxOptions.CollectionChanged += CheckConfirmButton;
        CheckConfirmButton();
    }

    public MemoryCube Memory { get; set; }

    public List<Category> Categories { get; set; }

    public List<string> Parameters { get; set; }

    public bool IsConfirmEnabled { get; set; } = true;

    private void InitializeProperties(MemoryCube memory)
    {
        Memory = memory;

        IsRoomDetectionAvailable = memory.Settings.IsRoomDetectionAvailable;
        IsSpaceDetectionAvailable = memory.Settings.IsSpaceDetectionAvailable;
        IsAutoupdaterAvailable = memory.Settings.IsAutoupdaterAvailable;

        IsRoomDetectionEnabled = memory.Settings.IsRoomDetectionEnabled;
        IsSpaceDetectionEnabled = memory.Settings.IsSpaceDetectionEnabled;
        IsAutoupdaterEnabled = memory.Settings.IsAutoupdaterEnabled;
    }

    private void FillCategories()
    {
        Categories = Service.Memory.CategoryList;
        // First throws on an empty list, so the category list must hold at least one entry; the
        // alphabetically first one becomes the default.
        CategoryOption = Categories.OrderBy(c => c.Name).First(IsCategoryOption);
    }

    private void FillParameters()
    {
        Parameters = Service.Document.GetAllParameters();
        // Both default to the alphabetically first matching name, and First throws when the
        // document reports no parameters.
        RoomParameter = Parameters.Where(IsRoomParameter).OrderBy(p => p).First();
        SpaceParameter = Parameters.Where(IsSpaceParameter).OrderBy(p => p).First();
    }

    private void CheckConfirmButton(object sender, System.EventArgs e)
    {
        CheckConfirmButton();
    }

    /// <summary>
    /// Confirm is turned off when no checkbox is ticked, or when PickElements is selected with a
    /// null or empty list; in every other case it is turned on.
    /// </summary>
    public void CheckConfirmButton()
    {
        if (CheckBoxOptions.Any(c => c.IsChecked))
        {
            if (PickElements.IsSelected && (SelectedElements is null || SelectedElements.Count == 0))
                IsConfirmEnabled = false;
            else if (PickElements.IsSelected)
                IsConfirmEnabled = SelectedElements.Count > 0;
            else
                IsConfirmEnabled = true;
        }
        else
        {
            IsConfirmEnabled = false;
        }
    }

    public bool CheckParametersName()
    {
        // Room and space text must go to different parameters; equal names fail this check.
        return RoomParameter != SpaceParameter;
    }

    public string GetRoomParameterName()
    {
        return RoomParameter;
    }

    public string GetSpaceParameterName()
    {
        return SpaceParameter;
    }

    public string GetInstanceRoomText(ElementContainer element)
    {
        // "empty" writes a single space rather than an empty string, and the not-found keys write
        // fixed text. Name & Number joins with a hyphen, so Office and 101 give "Office-101".
        if (RoomInstanceText.Equals("empty")) return " ";
        if (RoomInstanceText.Equals("no_room_found")) return "ROOM NOT FOUND";
        if (RoomInstanceText == Localization.RbNameNumber)
            return $"{element.Room.Name}-{element.Room.Number}";
        return RoomInstanceText == Localization.RbName ? element.Room.Name : element.Room.Number;
    }

    public string GetInstanceSpaceText(ElementContainer element)
    {
        if (SpaceInstanceText == "empty")
            return " ";
        if (SpaceInstanceText == "no_space_found")
            return "ROOM OUTSIDE SPACE";
        // Space values are read through the parameters named Name and Number, not through
        // properties.
        if (SpaceInstanceText == Localization.RbNameNumber)
            return
                $"{element.Space.LookupParameter("Name").AsString()}-{element.Space.LookupParameter("Number").AsString()}";
        return SpaceInstanceText == Localization.RbName
            ? element.Space.LookupParameter("Name").AsString()
            : element.Space.LookupParameter("Number").AsString();
    }

    public BuildingProperty GetPropertyToCheck()
    {
        return Memory.GetPropertyById(BuildingPropertyIndex);
    }

    public RoomTextProperty GetRoomPropertyToUpdate()
    {
        return Memory.GetRoomPropertyById(RoomPropertyToUpdateIndex);
    }

    public List<ElementId> GetElements()
    {
        // The collector only sees the active view; with no category chosen, the inverted Dataset
        // filter applies.
        ElementFilter filter = CategoryOption != null
            ? new ElementCategoryFilter(CategoryOption.Id)
            : Dataset.CategoryFilter;

        return new FilteredElementCollector(Service.Document, Service.Document.ActiveView.Id)
            .WherePasses(filter)
            .ToElementIds()
            .ToList();
    }

    private bool IsCategoryOption(Category c)
    {
        return true;
    }

    private bool IsRoomParameter(string p)
    {
        return true;
    }

    private bool IsSpaceParameter(string p)
    {
        return p != RoomParameter;
    }
}
