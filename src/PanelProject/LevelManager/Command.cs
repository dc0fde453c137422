using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;

namespace RevitTools.PanelProject.LevelManager
{
    /// <summary>
    /// Shows the level replacement window; its licence check refuses the window without a licence.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                // ShowDialog blocks until the window closes, and the command then succeeds
                // whatever the window did.
                new ReplaceWindowForm(Document).ShowDialog();
            }
            catch (Exception e)
            {
                // The exception is logged with this method first, then turned into the command's
                // result by LogException.
                Log.LogException(e, System.Reflection.MethodInfo.GetCurrentMethod());
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }
    }
}
