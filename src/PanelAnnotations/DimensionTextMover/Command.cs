using Autodesk.Revit.Attributes;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    /// <summary>
    /// A class implementing the IExternalCommand interface must be public and must implement 
    /// either the IExternalCommand or IExternalApplication interfaces and we tell Revit which 
    /// one to interface via the Transaction attribute
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : RevitTools.Common.CommandProxy
    {

    }
}
