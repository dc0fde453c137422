using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Architecture;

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

        }

    }
}
