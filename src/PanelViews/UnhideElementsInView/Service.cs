using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;

namespace RevitTools.PanelViews.UnhideElementsInView
{
    /// <summary>
    /// Each Start reloads the statics from the current active document.
    /// </summary>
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
            UnhideInActiveView();
        }
        /// <summary>
        /// Initialize all stactic properties
        /// </summary>
        /// <param name="uiApplication"></param>
        static void InitializeProperties(UIApplication uiApplication)
        {
            // Initialize Application and Document
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }
        /// <summary>
        /// Unhide all element that are able to be unhidden in active view 
        /// </summary>
        static void UnhideInActiveView()
        {
            // Filter elements hidden in active view
            var hiddenElements = Extensions.GetCol(Document)
                .Where(x => x.IsHidden(Document.ActiveView))
                .Select(x => x.Id)
                .ToList();
            if (hiddenElements.Count == 0)
                return;

            // Collecting and testing IsHidden only read the model, so they happen before the
            // transaction. Unhiding changes the view and needs one.
            using (var t = new Transaction(Document, Localization.ToolTitle))
            {
                t.Start();
                // All collected ids are unhidden in one call inside one transaction, giving a
                // single undo step.
                Document.ActiveView.UnhideElements(hiddenElements);
                t.Commit();
            }
        }
    }
}
