using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Reflection;

namespace RevitTools.PanelViews.ViewDuplicate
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
            // These run outside the try, so an exception here goes to Revit and not to the catch.
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                // Root      
                Service.Start(UIApplication);
            }
            catch (Exception e)
            {
                Log.LogException(e, System.Reflection.MethodInfo.GetCurrentMethod());
                // Exceptions from Service end here and are turned into the command result.
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }
    }
}
