using Autodesk.Revit.UI;

namespace RevitTools
{
    /// <summary>
    /// The running add-in as its tools reach it: the application of the current command and the
    /// tools' settings.
    /// </summary>
    public partial class App
    {
        public static App thisApp { get; } = new App();

        public UIApplication uiApp => Context.UIApplication;

        public AppSettings Settings { get; } = new AppSettings();

        public class AppSettings
        {
            /// <summary>
            /// Angles and lengths closer than this count as equal.
            /// </summary>
            public double Tolerance { get; set; } = 1e-6;
        }
    }
}
