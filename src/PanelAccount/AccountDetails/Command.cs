using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelAccount.AccountDetails
{  
    /// <summary>
    /// Implements IExternalCommand directly, without CommandProxy; Revit opens no transaction for
    /// it.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
	public class Command : IExternalCommand
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			Service.Start();
			return Result.Succeeded;
		}
	}
}
