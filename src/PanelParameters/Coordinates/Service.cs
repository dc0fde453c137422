using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.Coordinates
{
    /// <summary>
    /// Static state is shared by every run. Start must run before SetupUpdater, which reads
    /// Document.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;
        public static CoordinatesForm Form;
        public static List<ParameterUpdater> Updaters;

        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        public static void RunProcess()
        {
        }

        public static void SetupUpdater()
        {
            // Form's DataContext must be a VM_Coordinates, or the cast throws.
            var vmCoordinates = (VM_Coordinates)Form.DataContext;
            var updaterProperties = vmCoordinates.GetUpdaterProperties();

            if (Updaters is null)
            {
                // The first call creates all three updaters. Later calls only swap their
                // properties, so the list never grows past three.
                Updaters = new List<ParameterUpdater> {
                    new Updater1(Document.Application.ActiveAddInId, updaterProperties),
                    new Updater2(Document.Application.ActiveAddInId, updaterProperties),
                    new Updater3(Document.Application.ActiveAddInId, updaterProperties)
                };
            }
            else
            {
                foreach (var updater in Updaters)
                    updater.UpdaterProperties = updaterProperties;
            }
        }
    }
}
