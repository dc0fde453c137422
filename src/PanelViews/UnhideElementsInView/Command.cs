using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Reflection;

namespace RevitTools.PanelViews.UnhideElementsInView
{
    /// <summary>
    /// Manual mode is required because Service opens and commits its own Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Execute process
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Set class properties
            UIApplication = commandData.Application;
            // These run outside the try, so an exception here goes to Revit and not to the catch
            // below.
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                // Root      
                Service.Start(UIApplication);
                // Logged only after Start returns without an exception.
                Log.Message(System.Reflection.MethodInfo.GetCurrentMethod());
            }
            catch (Exception e)
            {
                Log.LogException(e, System.Reflection.MethodInfo.GetCurrentMethod());
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }
    }
}
