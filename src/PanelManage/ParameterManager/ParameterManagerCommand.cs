using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Common.Logging;
using RevitTools.Services;
using System;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Manual mode: Revit opens no transaction for this command, so each change opens its own.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  public class ParameterManagerCommand : global::RevitTools.Common.CommandProxy, Autodesk.Revit.UI.IExternalCommand
  {
    /// <summary>
    /// The licence check runs first. On failure its text goes into message for Revit to show, and
    /// no window opens.
    /// </summary>
    public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
    {
        string error;
        bool hasPermission = this.CheckLicence(out error);
        if (!hasPermission)
        {
            message = error;
            return Result.Failed;
        }

        try
      {
        OpeningForm parameterManager = new OpeningForm(commandData.Application);
        // Succeeded only when the dialog returns true. Cancel, close or any exception logged
        // through RLogger give Failed.
        if (parameterManager.ShowDialog() == true)
          return Result.Succeeded;
      }
      catch (Exception ex)
      {
        RLogger.Error("ParameterManagerCommand.cs - Execute", ex);
      }
      return Result.Failed;
    }
  }
}
