using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelViews.MeasureIn3D;
using Ixsato.Licence;
using Ixsato.Licence.UI;
using Ixsato.Licence.UI.WPF;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CommandProxy = RevitTools.Common.CommandProxy;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// Manual transactions and manual regeneration apply to everything this command triggers,
    /// including the explicit Regenerate call in Measurement.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    [LicenseProvider(typeof(Licencovanie))]
    public class Command : CommandProxy, Autodesk.Revit.UI.IExternalCommand
    {
        /// <summary>
        /// LicenseManager.Validate throws without a valid licence, so Command cannot initialize and
        /// Execute is never reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Command()
        {
            LicenseManager.Validate(typeof(Command));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
         { 
        
        #region Licence checking...
	        UIApplication revit = commandData.Application;
	        Ixsato.Licence.UI.AssemblyInformation assemblyInformation = Ixsato.Licence.UI.AssemblyInformation.GetInformationForAssemblyInDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\");
	        CheckLicence.info licenceinfo = CheckLicence.CheckEDU(assemblyInformation.LicenceDatabase.ApplicationID.ToString());
	        // Level -3 means the licence server could not be reached. OK only closes the message;
	        // without a licence object the command still returns Failed.
	        if (licenceinfo.level == -3)
	        {
		        System.Windows.Forms.DialogResult message_result = System.Windows.Forms.MessageBox.Show("Connection with Licence server failed.\n\nClick OK to try again (up to 5 times) or CANCEL to exit this command.", "Licence", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Error);
		        if (message_result == System.Windows.Forms.DialogResult.Cancel) return Autodesk.Revit.UI.Result.Failed;
		        if (licenceinfo.Licence == null) return Autodesk.Revit.UI.Result.Failed;
	        }
	        // Without a licence the tool is never started.
	        if (licenceinfo.Licence == null) return Result.Failed;
	        #endregion
	        
            // Start shows the measure dialog modeless and returns; its requests run later through
            // the external event.
            Service.Start(commandData.Application); // Entry point...
            return Result.Succeeded;
        }
    }
}
