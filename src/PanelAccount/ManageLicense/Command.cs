using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelAccount.ManageLicense
{  
    /// <summary>
    /// Manual mode: Revit opens no transaction here, so any model edit must start its own
    /// Transaction.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
	public class Command : CommandProxy, IExternalCommand
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			Service.Start();
			return Result.Succeeded;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Command()
		{
		}
	}
}
