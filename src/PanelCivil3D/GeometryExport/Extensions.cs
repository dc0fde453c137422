using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelCivil3D.GeometryExport;

public static class Extensions
{
    /// <summary>
    /// Resolves each container's id in the given document and skips ids that have no category
    /// there, so the result can be shorter than the input. Empty input gives an empty list.
    /// </summary>
    public static List<ElementId> GetCategories(this List<CategoryContainer> items, Document document)
    {
        List<ElementId> categoryIds = new List<ElementId>();

        foreach (CategoryContainer item in items)
        {
            Category category = Category.GetCategory(document, item.Id);
            if (category == null) continue;
            categoryIds.Add(category.Id);
        }

        return categoryIds;
    }

    public static ElementMulticategoryFilter GetFilter(this List<CategoryContainer> items)
    {
        List<BuiltInCategory> categoryIds =  new List<BuiltInCategory>();

        foreach (CategoryContainer item in items)
        {
            // Casts the id's integer value straight to BuiltInCategory, so every container must
            // hold a built-in category id.
            categoryIds.Add((BuiltInCategory)item.Id.IntegerValue);
        }

        return new ElementMulticategoryFilter(categoryIds);
    }

    public static string GetFormated(this DateTime dateTime)
    {
        return dateTime.ToString("yyyy-MM-dd_HH-mm-ss");
    }

    public static ViewFamilyType GetViewFamilyType(this Document document)
    {
        return new FilteredElementCollector(document)
                .OfClass(typeof(ViewFamilyType))
                .Cast<ViewFamilyType>()
                .FirstOrDefault(v => v.ViewFamily == ViewFamily.ThreeDimensional);
    }

    /// <summary>
    /// Returns null when no 3D view has exactly the localized ViewName.
    /// </summary>
    public static View3D GetView3D(this Document document)
    {
        return new FilteredElementCollector(document)
                .OfClass(typeof(View3D))
                .Cast<View3D>()
                .FirstOrDefault(view => view.Name == Localization.ViewName);
    }
}
