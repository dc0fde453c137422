using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Manual mode: Revit starts no transaction, so any model change must open one itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class RouteLengthCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Static, so shared by every command run.
        /// </summary>
        public static UIDocument UIDocument;
        public static Document Document;
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        void RunProcess(ICollection<ElementId> idElements)
        {
        }
    }
}
