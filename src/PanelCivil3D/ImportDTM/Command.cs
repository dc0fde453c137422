using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    /// <summary>
    /// Imports a terrain from an XML file into the active document as a toposurface.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Only Service.Start is guarded. A failure there is logged against the document and turned
        /// into the command's result by LogException.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                Service.Start(UIDocument);
            }
            catch (Exception exception)
            {
                return LogException(Document, exception);
            }

            return Result.Succeeded;
        }
    }
}
