using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Reflection;

namespace RevitTools.Common
{
    /// <summary>
    /// Base of the commands: holds the application and document the command works on, and turns
    /// an exception from the command's work into its result.
    /// </summary>
    public class CommandProxy
    {
        public UIApplication UIApplication { get; set; }
        public UIDocument UIDocument { get; set; }
        public Document Document { get; set; }
        public ExternalCommandData ExternalCommandData { get; set; }

        /// <summary>
        /// Runs the command's service: the static Start(UIApplication) of the class Service in the
        /// command's namespace, on the application the command was given.
        /// </summary>
        public Result ExecuteCommand(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            Context.UIApplication = UIApplication;

            try
            {
                GetType().Assembly.GetType($"{GetType().Namespace}.Service").GetMethod("Start").Invoke(null, new object[] { UIApplication });
                Log.Message(GetType().GetMethod(nameof(ExecuteCommand)));
            }
            catch (TargetInvocationException e)
            {
                Log.LogException(e.InnerException, GetType().GetMethod(nameof(ExecuteCommand)));
                return LogException(Document, e.InnerException);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// A cancelled pick or selection cancels the command; any other exception is shown to the
        /// user and fails it.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public Result LogException(Document document, Exception exception)
        {
            if (exception is Autodesk.Revit.Exceptions.OperationCanceledException)
                return Result.Cancelled;

            TaskDialog.Show(document?.Title ?? GetType().Namespace, exception.Message);
            return Result.Failed;
        }
    }

    public static class CommandProxyExtensions
    {
        /// <summary>
        /// True while the licence client holds a valid licence; otherwise false, with its reason.
        /// </summary>
        public static bool CheckLicence(this CommandProxy command, out string error)
        {
            error = null;
            try
            {
                Ixsato.Licence.Client.Shared.LicenceManager.Instance.ThrowIfInvalidLicence();
                return true;
            }
            catch (Exception exception)
            {
                error = exception.Message;
                return false;
            }
        }
    }
}
