using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelDescription.StructureDescription
{
    /// <summary>
    /// Manual transaction mode means this command must open its own Transaction before changing the
    /// document.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class StructureDescriptionCommand : RevitTools.Common.CommandProxy, Autodesk.Revit.UI.IExternalCommand
    {
        /// <summary>
        /// It is static, so it can be called with only a Document.
        /// </summary>
        public static void RegisterUpdater(Document document)
        {
            ElementUpdater updater = new ElementUpdater(document.Application.ActiveAddInId);
            if (UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()))
                return;
            UpdaterRegistry.RegisterUpdater(updater, document);
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), document,
                new ElementMulticategoryFilter(new List<BuiltInCategory> { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs, BuiltInCategory.OST_Ceilings }),
                Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), document, new ElementClassFilter(typeof(HostObject)), Element.GetChangeTypeElementDeletion());
        }

        /// <summary>
        /// The user picks a wall, floor, roof or ceiling and the point for its label: the label
        /// lists the layers of its type, and the updater keeps it in step with the element. An
        /// element labelled already is labelled anew when the user agrees.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            Document document = uiDocument.Document;
            try
            {
                Element element = document.GetElement(uiDocument.Selection.PickObject(ObjectType.Element, new StructureDescriptionSelectionFilter(), Localization.Popis_skladby));
                List<Group> groups = new FilteredElementCollector(document).OfClass(typeof(Group)).Cast<Group>().ToList();
                Group previous = groups.FirstOrDefault(group => SpineGenerator.GetDescribedElementId(group) == element.Id);
                if (previous != null && TaskDialog.Show(Localization.Popis_skladby, Localization.Popis_skladby_Msg4,
                        TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) != TaskDialogResult.Yes)
                    return Autodesk.Revit.UI.Result.Cancelled;
                XYZ origin = uiDocument.Selection.PickPoint(Localization.Popis_skladby_promt);
                using (Transaction transaction = new Transaction(document, Localization.Popis_skladby))
                {
                    transaction.Start();
                    new SpineGenerator(origin, element, document, uiDocument.ActiveView, groups, previous);
                    transaction.Commit();
                }
                RegisterUpdater(document);
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch (Exception exception)
            {
                return LogException(document, exception);
            }
        }

    }
}
