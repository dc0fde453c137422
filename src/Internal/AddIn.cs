using Autodesk.Revit.UI;

namespace RevitTools.Internal
{
    /// <summary>
    /// The class Revit starts the add-in with (named in RevitTools.addin): it creates the running
    /// add-in, its licence state and its ribbon.
    /// </summary>
    public class AddIn : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            new RevitTools(application);
            Properties.Settings.Default.Reload();
            Licensing.Initialize();
            new UI.Toolbars.Toolbars();
            RevitTools.Instance.Started();
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            Properties.Settings.Default.Save();
            return Result.Succeeded;
        }
    }
}
