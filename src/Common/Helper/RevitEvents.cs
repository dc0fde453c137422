using Autodesk.Revit.DB.Mechanical;
using System.Collections.Generic;

namespace RevitTools.Helper.Events
{
    public static class RevitEvents
    {
        /// <summary>
        /// The selected ducts the insulation grid is loaded from.
        /// </summary>
        public static List<Duct> selectionforGrid = new List<Duct>();
    }
}

namespace RevitTools.Helper.Selection
{
    public static class SelectDuctsById
    {
        /// <summary>
        /// The system choice that stands for ducts.
        /// </summary>
        public static string DucSystemName => nameof(DucSystemName);
    }

    public static class SelectPipesById
    {
        /// <summary>
        /// The system choice that stands for pipes.
        /// </summary>
        public static string PipSystemName => nameof(PipSystemName);
    }
}
