/*
 * Revit external command that stores the UI application, active UI document and document on the
 * CommandProxy base, then connects the selected MEP elements through a ConnectorsManager; success
 * is logged and returns Succeeded, while any exception is logged and turned into the result by the
 * base LogException.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelConnect.ElementConnector
{
    [LicenseProvider(typeof(LicenseProvider))]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Connects the selected MEP elements one to another.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // These three must be set before the try block, because the catch path passes Document
            // to LogException.
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                // The manager gathers the document's free connectors when it is built, before the
                // selection is read.
                new ConnectorsManager(Document).ConnectAll(new Selection(UIDocument));
                Log.Message(MethodInfo.GetCurrentMethod());
            }
            catch (Exception e)
            {
                Log.LogException(e, MethodInfo.GetCurrentMethod());
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }
    }
}
