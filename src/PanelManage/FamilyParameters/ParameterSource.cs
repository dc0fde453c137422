using Autodesk.Revit.DB;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// None is 0, the default: a parameter that is not shared.
    /// </summary>
    public enum ParameterSource
    {
        None = 0,
        Shared = 1,
        FamilyParameter = 2,
        BuiltIn = 3,
        Document = 4
    }
}
