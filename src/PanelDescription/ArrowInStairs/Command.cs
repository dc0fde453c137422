using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using static RevitTools.PanelDescription.ArrowInStairs.SchemaHelper;

namespace RevitTools.PanelDescription.ArrowInStairs
{
    /// <summary>
    /// With manual transaction mode, changes need their own Transaction. SchemaHelper methods are
    /// imported unqualified.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command : RevitTools.Common.CommandProxy, Autodesk.Revit.UI.IExternalCommand
    {
    }
}
