using Autodesk.Revit.DB;
using Ookii.Dialogs.Wpf;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// Starts at 1, so default(ParameterSource), which is 0, matches no member.
    /// </summary>
    public enum ParameterSource
    {
        Shared = 1,
        FamilyParameter = 2,
        BuiltIn = 3
    }
}
