using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Mechanical;
using System.Windows.Controls;
using Autodesk.Revit.DB.Plumbing;
using RevitTools.Common;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// In manual transaction mode Revit opens no transaction, so any document change must open its
    /// own.
    /// </summary>
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual),
     Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class DuctDescriptionCommand : CommandProxy, IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Document document = uiDoc.Document;
            View vr = document.ActiveView;
            // Only 3D, section, floor plan, elevation and drafting views are accepted. Any other
            // view cancels before selection.
            if (vr.ViewType != ViewType.ThreeD && vr.ViewType != ViewType.Section && vr.ViewType != ViewType.FloorPlan && vr.ViewType != ViewType.Elevation && vr.ViewType != ViewType.DraftingView)
            {
                TaskDialog.Show("Revit", "Spust funkci v pohledu 3D, v řezu, v půdorysu, v pohledu nebo v detailu.");
                return Autodesk.Revit.UI.Result.Cancelled;
            }

            // Elements are selected before the form exists, so the list is fixed by the time the
            // dialog opens.
            GenerateSheet.Initialize(uiApp);
            List<SelectedELE> List = GenerateSheet.SelectElements();
            DuctDescriptionForm dform = new DuctDescriptionForm();
            dform.uiApp = uiApp;
            dform.uiDoc = uiDoc;
            dform.document = document;
            dform.Start(List);

            // Returns Succeeded whatever happens inside Start, including errors that Start catches
            // and shows.
            return Autodesk.Revit.UI.Result.Succeeded;

        }
    }
}
