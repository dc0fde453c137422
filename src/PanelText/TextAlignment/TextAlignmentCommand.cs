#region NameSpaces
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using Ixsato.Licence;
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
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Základní logika specifická pro dialog
            return Result.Succeeded;
        }
    }
}
