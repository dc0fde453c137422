using System.ComponentModel;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Properties;
using View = Autodesk.Revit.DB.View;

namespace RevitTools.PanelParametersMEP.RouteLength
{
  [LicenseProvider( typeof( Ixsato.LicenseMaster.Contracts.LicenseProvider ) )]
  public class Service
  {
    public static UIApplication UIApplication;
    public static UIDocument UIDocument;
    public static Document Document;

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    static Service()
    {
      LicenseManager.Validate( typeof( Service ) );
    }

    /// <summary>
    /// Start this service.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public static void Start( UIApplication uiApplication )
    { 
#if DEBUG
      Autodesk.Revit.UI.TaskDialog.Show( MethodBase.GetCurrentMethod()?.DeclaringType?.Namespace, MethodBase.GetCurrentMethod()?.DeclaringType?.Name );
#endif
      InitializeProperties( uiApplication );
    }
    /// <summary>
    /// Initializes the static properties of the class
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    private static void InitializeProperties( UIApplication uiApplication )
    {
      UIApplication = uiApplication;
      UIDocument = UIApplication.ActiveUIDocument;
      Document = UIApplication.ActiveUIDocument.Document;
    }
  }
  #region Commando

  [Transaction( TransactionMode.Manual )]
  [Regeneration( RegenerationOption.Manual )]
  [LicenseProvider( typeof( Ixsato.LicenseMaster.Contracts.LicenseProvider ) )]
  public class Command : Common.CommandProxy, IExternalCommand
  {
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    static Command()
    {
      LicenseManager.Validate( typeof( Command ) );
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public Autodesk.Revit.UI.Result Execute( ExternalCommandData commandData, ref string message, ElementSet elements )
    {
      Service.Start( commandData.Application );
      var viewModel = new VM_RouteLength( Service.UIApplication );
      RouteLengthForm form;
      bool? result;
      // The dialog closes while the user picks the route and opens again with its length.
      do
      {
        form = new RouteLengthForm( Service.Document ) { vM_RouteLength = viewModel };
        form.SetupForm();
        result = form.ShowDialog();
        if ( form.IsSelecting )
          form.Select();
      } while ( form.IsSelecting );
      return result == true ? Autodesk.Revit.UI.Result.Succeeded : Autodesk.Revit.UI.Result.Cancelled;
    }
  }
  #endregion
}
