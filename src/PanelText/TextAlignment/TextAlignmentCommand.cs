#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    /// <summary>
    /// In manual mode Revit opens no transaction, so every change must run inside one this command
    /// starts.
    /// </summary>
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]

    public class TextAlignmentCommand : Common.CommandProxy, IExternalCommand
    {
        /// <summary>
        /// The user picks the element to align to (a text note, a tag or a detail line), sets the
        /// alignment in the dialog, then picks the texts or tags to align to it.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Základní logika specifická pro dialog
            try
            {
                GenerateSheet.Start(commandData.Application);
                Element el = GenerateSheet.Document.GetElement(GenerateSheet.UIDocument.Selection.PickObject(ObjectType.Element, new SelectionFilterFirst(), null));
                TextAlignmentForm form = new TextAlignmentForm
                {
                    uiApp = GenerateSheet.UIApplication,
                    uiDoc = GenerateSheet.UIDocument,
                    document = GenerateSheet.Document,
                    view = GenerateSheet.ActiveView
                };
                form.Start(el);
                form.ShowDialog();
                if (!form.pokracovat)
                    return Result.Cancelled;

                ISelectionFilter filter = form.selectedEl == SelectedEl.TextNote ? new SelectionFilterOnlyText()
                    : form.selectedEl == SelectedEl.IndependentTag ? (ISelectionFilter)new SelectionFilterOnlyTags() : new SelectionFilterFirst();
                List<Element> picked = GenerateSheet.UIDocument.Selection.PickObjects(ObjectType.Element, filter, null)
                    .Select(reference => GenerateSheet.Document.GetElement(reference)).Where(e => e.Id != el.Id).ToList();
                XYZ startPoint = GenerateSheet.GetStartPoint(el);
                List<SeznamElementu> seznamElementu = picked.Select(e => GenerateSheet.GetSeznamElementu(e, startPoint)).ToList();

                using (Transaction transaction = new Transaction(GenerateSheet.Document, "Text alignment"))
                {
                    transaction.Start();
                    GenerateSheet.Generate(form, el, seznamElementu, startPoint);
                    transaction.Commit();
                }
                return Result.Succeeded;
            }
            catch (Exception exception)
            {
                return LogException(commandData.Application.ActiveUIDocument.Document, exception);
            }
        }
    }
}
