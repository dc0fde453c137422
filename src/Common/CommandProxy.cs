using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RevitTools.Internal;
using RevitTools.Internal.Data;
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
        /// Takes the application and document from Revit and runs the command's work.
        /// </summary>
        public Result Execute(ExternalCommandData commandData)
        {
            ExternalCommandData = commandData;
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            Context.UIApplication = UIApplication;

            try
            {
                Run();
            }
            catch (Exception exception)
            {
                Log.LogException(exception, MethodBase.GetCurrentMethod());
                return LogException(Document, exception);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// The work of a command that runs through Execute(ExternalCommandData).
        /// </summary>
        protected virtual void Run()
        {
            throw new NotSupportedException(GetType().FullName);
        }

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

        /// <summary>
        /// The command runs only when the licence its feature requires is held; a feature that is
        /// free, or a command no panel lists, always runs.
        /// </summary>
        public bool CheckConditions(ref string message)
        {
            FeatureData feature = Dataset.GetCollection().FirstOrDefault(f => f.CommandPath == GetType().FullName);
            if (Internal.Licensing.ShowUI(feature != null && feature.RequiredLicenseType != LicenseType.Free))
                return true;
            message = feature.Name;
            return false;
        }

        /// <summary>
        /// Sets the application and document, runs the command's work and turns its exception
        /// into the result.
        /// </summary>
        public Result Base_Execute(ExternalCommandData commandData, ref string message, ElementSet elements, Action<RevitTask> task)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument?.Document;
            try
            {
                task(new RevitTask(commandData, elements));
                return Result.Succeeded;
            }
            catch (Exception exception)
            {
                message = exception.Message;
                return LogException(Document, exception);
            }
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll")]
        public static extern int SetWindowLongA(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
    }

    /// <summary>
    /// What a command's work is handed: the command data and the selected elements.
    /// </summary>
    public class RevitTask
    {
        public RevitTask(ExternalCommandData commandData, ElementSet elements)
        {
            CommandData = commandData;
            Elements = elements;
        }

        public ExternalCommandData CommandData { get; }
        public ElementSet Elements { get; }
    }

    /// <summary>
    /// A window handle as the owner of a Windows Forms window.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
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
