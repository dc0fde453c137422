using Autodesk.Revit.DB;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    /// <summary>
    /// The settings of the duct annotation.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The annotation symbol chosen in the settings; none until one is chosen.
        /// </summary>
        public static FamilySymbol DefaultSymbol { get; set; }
    }
}
