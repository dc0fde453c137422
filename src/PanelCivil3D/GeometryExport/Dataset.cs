using System.Collections.Generic;
using System.Windows.Controls;
using Autodesk.Revit.DB;

namespace RevitTools.PanelCivil3D.GeometryExport;

public static class Dataset
{
    /// <summary>
    /// These instances are static and bound to the form's check boxes. Checked flags therefore stay
    /// set between runs of the command. Keep this list in step with AllowedCategoriesFilter below.
    /// </summary>
    public static List<CategoryContainer> AllowedCategories = new List<CategoryContainer>()
    {
        new CategoryContainer(BuiltInCategory.OST_Mass),
        new CategoryContainer(BuiltInCategory.OST_Walls),
        new CategoryContainer(BuiltInCategory.OST_GenericModel),
        new CategoryContainer(BuiltInCategory.OST_StructuralColumns),
        new CategoryContainer(BuiltInCategory.OST_Floors),
        new CategoryContainer(BuiltInCategory.OST_StructuralFoundation),
        new CategoryContainer(BuiltInCategory.OST_Ramps),
        new CategoryContainer(BuiltInCategory.OST_Stairs),
        new CategoryContainer(BuiltInCategory.OST_Parts)
    };

    // Создание фильтра
    public static ElementMulticategoryFilter AllowedCategoriesFilter = new ElementMulticategoryFilter(
        new List<BuiltInCategory>
        {
            BuiltInCategory.OST_Mass,
            BuiltInCategory.OST_Walls,
            BuiltInCategory.OST_GenericModel,
            BuiltInCategory.OST_StructuralColumns,
            BuiltInCategory.OST_Floors,
            BuiltInCategory.OST_StructuralFoundation,
            BuiltInCategory.OST_Ramps,
            BuiltInCategory.OST_Stairs,
            BuiltInCategory.OST_Parts
        });

    /// <summary>
    /// Every export call shares this one options instance, so changing a property here affects all
    /// later exports in the session.
    /// </summary>
    public static DWGExportOptions DWGExportOptions = new DWGExportOptions
        {
            SharedCoords = true,//Общие координаты
            TargetUnit = ExportUnit.Millimeter,//Миллиметры
            ExportOfSolids = SolidGeometry.ACIS //3Dsolids
        };
}
