namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

/// <summary>
/// With manual transaction mode Revit opens no transaction, so model changes in Execute need their
/// own.
/// </summary>
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class FilterCommand : CommandProxy, IExternalCommand
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
	{
		return Result.Succeeded;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FilterCommand()
	{
	}
}
