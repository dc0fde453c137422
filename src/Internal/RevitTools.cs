using System;
using System.Reflection;
using Autodesk.Revit.UI;
using RevitTools.Core.Common;

namespace RevitTools.Internal
{
    /// <summary>
    /// The running add-in: the application Revit handed in at start-up and the way back into
    /// Revit's API context for work that starts outside it.
    /// </summary>
    public class RevitTools
    {
        public static RevitTools Instance { get; private set; }

        public UIControlledApplication UiControlledApplication { get; }
        public string Name => "RevitTools";
        public string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public CachedImages CachedImages { get; } = new CachedImages();

        /// <summary>
        /// True while Revit runs the start-up, where the API may be called directly.
        /// </summary>
        bool Starting = true;
        bool EventsSet;
        readonly Notificator Notificator;

        public RevitTools(UIControlledApplication uiControlledApplication)
        {
            Instance = this;
            UiControlledApplication = uiControlledApplication;
            Notificator = new Notificator(new Events());
        }

        /// <summary>
        /// Start-up is over: from now on actions wait for Revit's API context.
        /// </summary>
        public void Started()
        {
            Starting = false;
        }

        /// <summary>
        /// Runs the action at once during start-up, later through the external event.
        /// </summary>
        public void RegisterAction(Action action)
        {
            if (Starting)
            {
                action();
                return;
            }
            Notificator.AddEvent(action);
            Notificator.MakeRequest(RequestId.None);
        }

        /// <summary>
        /// Hooks the application events once, however often it is called.
        /// </summary>
        public void SetEvents()
        {
            if (EventsSet) return;
            EventsSet = true;
            UiControlledApplication.ControlledApplication.ApplicationInitialized += (sender, e) => Control(Core.Common.Name.Licence);
        }

        public void Control(Name name)
        {
            if (name == Core.Common.Name.Licence)
                Licensing.Control();
        }
    }

    /// <summary>
    /// Images loaded once and kept.
    /// </summary>
    public class CachedImages
    {
        object errorSymbol;

        public object ErrorSymbol => errorSymbol ?? (errorSymbol = Helper.GetBitmapImage(typeof(RevitTools).Assembly, "ErrorSymbol.png", ImageType.ByDefinition));
    }
}
