using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using Ixsato.Licence;
using Ixsato.Licence.UI;
using Ixsato.Licence.UI.WPF;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using CommandProxy = RevitTools.Common.CommandProxy;

namespace RevitTools.PanelViews.FocusOnItem
{
    /// <summary>
    /// Manual transaction mode means the command opens its own transactions. Manual regeneration
    /// means the model is not regenerated automatically after changes.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    [LicenseProvider(typeof(Licencovanie))]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// The static constructor runs before the first use of Command. LicenseManager.Validate
        /// throws when no valid licence is granted, so a missing licence stops the type from
        /// initializing and Execute never runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Command()
        {
            LicenseManager.Validate(typeof(Command));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            #region Licence checking...

            UIApplication revit = commandData.Application;
            // The licence data is looked up in the folder the add-in assembly was loaded from.
            AssemblyInformation assemblyInformation = AssemblyInformation.GetInformationForAssemblyInDirectory(
                System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\");
            CheckLicence.info licenceinfo =
                CheckLicence.CheckEDU(assemblyInformation.LicenceDatabase.ApplicationID.ToString());

            // Level -3 marks a failed connection to the licence server. Pressing OK only dismisses
            // the message; the command still fails unless a licence object came back.
            if (licenceinfo.level == -3)
            {
                System.Windows.Forms.DialogResult message_result = System.Windows.Forms.MessageBox.Show(
                    "Connection with Licence server failed.\n\nClick OK to try again (up to 5 times) or CANCEL to exit this command.",
                    "Licence", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (message_result == System.Windows.Forms.DialogResult.Cancel) return Autodesk.Revit.UI.Result.Failed;
                if (licenceinfo.Licence == null) return Autodesk.Revit.UI.Result.Failed;
            }

            // Any outcome without a licence ends the command as Failed before the tool starts.
            if (licenceinfo.Licence == null) return Autodesk.Revit.UI.Result.Failed;

            #endregion

            Service.Start(commandData.Application);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
