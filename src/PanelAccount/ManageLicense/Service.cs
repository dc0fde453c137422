using System.Runtime.CompilerServices;

namespace RevitTools.PanelAccount.ManageLicense
{  
	public class Service
    {
        /// <summary>
        /// NoInlining keeps Start as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            // Signs in with what the licence client holds, then tells the user what licence that gives.
            var accountManager = RevitTools.Internal.Licensing.AccountManager;
            accountManager.SignIn();
            Autodesk.Revit.UI.TaskDialog.Show(accountManager.ActiveAccount.Email ?? "RevitTools", accountManager.ActiveAccount.GetLicenseInfo());
        }
	}
}
