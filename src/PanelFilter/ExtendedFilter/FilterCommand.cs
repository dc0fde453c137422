namespace RevitTools.PanelFilter.ExtendedFilter;

using System;
using System.Reflection;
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
		UIApplication = commandData.Application;
		UIDocument = UIApplication.ActiveUIDocument;
		Document = UIDocument.Document;
		try
		{
			// The form fills its tree when it is shown and selects what the user checks.
			using (FilterForm form = new FilterForm(UIApplication))
			{
				form.ShowDialog();
			}
			Log.Message(MethodInfo.GetCurrentMethod());
		}
		catch (Exception e)
		{
			Log.LogException(e, MethodInfo.GetCurrentMethod());
			return LogException(Document, e);
		}
		return Result.Succeeded;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FilterCommand()
	{
	}
}
