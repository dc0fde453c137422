using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelViews.ResetGraphicsOverride
{
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        /// <summary>
        /// Start process
        /// </summary>
        /// <param name="uiApplication"></param>
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            RunProcess();
        }
        /// <summary>
        /// Initialize all stactic properties
        /// </summary>
        /// <param name="uiApplication"></param>
        public static void InitializeProperties(UIApplication uiApplication)
        {
            // Initialize Application and Document
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }
        /// <summary>
        /// Start process
        /// </summary>
        public static void RunProcess()
        {
            // One transaction for the whole selection gives a single undo step. With nothing
            // selected it commits with no changes.
            using (var t = new Transaction(Document, "Remove graphic overrides of views"))
            {
                t.Start();
                foreach (var element in ElementUtils.GetPreSelectedElements())
                {
                    // A new OverrideGraphicSettings holds no overrides, so applying it clears
                    // every override on the element in the active view.
                    Document.ActiveView.SetElementOverrides(element.Id, new OverrideGraphicSettings());
                }
                t.Commit();
                t.Dispose();
            }
            
        }
    }
}
