using Autodesk.Revit.UI;
using Ixsato.Licence.Client.Shared;
using System;
using System.Diagnostics;

namespace RevitTools
{
    public static class CommandUtils
    {
        /// <summary>
        /// The subscription check of a form's action: it goes on only while the licence client
        /// holds a valid licence; otherwise the reason is shown and the action is cancelled.
        /// </summary>
        public static Result OpenFormSubscription()
        {
            try
            {
                LicenceManager.Instance.ThrowIfInvalidLicence();
                return Result.Succeeded;
            }
            catch (Exception exception)
            {
                TaskDialog.Show(nameof(OpenFormSubscription), exception.Message);
                return Result.Cancelled;
            }
        }

        /// <summary>
        /// Records one use of the subscription.
        /// </summary>
        public static void createSubscriptionEntry()
        {
            Trace.WriteLine($"{DateTime.Now:s} subscription used by {LicenceManager.Instance.GetType().FullName}");
        }
    }

    public static class FormUtils
    {
        public static string HelpUrl_InsulatedDucts => nameof(HelpUrl_InsulatedDucts);

        /// <summary>
        /// Opens the help page in the browser when the address is a web address.
        /// </summary>
        public static void OpenHelpPage(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                Process.Start(uri.AbsoluteUri);
        }
    }

    public static class autZToolRevit
    {
        /// <summary>
        /// The size label of a round duct.
        /// </summary>
        public static string DIAMETR => nameof(DIAMETR);
    }
}
