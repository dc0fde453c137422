using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;

namespace RevitTools.PanelViews.ViewDuplicate
{
    /// <summary>
    /// Every run overwrites these statics, including Form, so they hold only the values of the
    /// latest run.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        /// <summary>
        /// Initialize Active View for without UIView
        /// </summary>
        /// <remarks>
        /// Collector of <i>ViewPlan</i> and <i>ViewSection</i> fails with UIView<br/>
        /// So we collect active view without UIView
        /// </remarks>
        public static View ActiveView;
        /// <summary>
        /// User interface
        /// </summary>
        public static DuplicateViewsForm Form;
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
        static void InitializeProperties(UIApplication uiApplication)
        {
            // Initialize Application and Document
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            // Must run before RunProcess; ActiveView is read from the document by id rather than
            // taken from the UI object.
            ActiveView = Document.GetElement(UIDocument.ActiveView.Id) as View;
        }
        /// <summary>
        /// Start process
        /// </summary>
        public static void RunProcess()
        {
            // Show from with selected view families and user addons
            Form = new DuplicateViewsForm { DataContext = new VM_DuplicateViews() };
            // Show is modeless and returns at once, so Start ends while the form stays open and
            // the statics must stay valid for it.
            Form.Show();
        }
    }
}
