using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RevitTools.Common;

namespace RevitTools.PanelParameters.CopyColumns
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CopyColumnsCommand : CommandProxy, IExternalCommand
    {
        public static UIApplication UIApplication;

        public static UIDocument UIDocument;

        public static Document Document;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Fills the static fields from the active UI document. Being static, they are shared by
        /// every caller and keep the last values set here.
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = uiApplication.ActiveUIDocument.Document;
        }

        public static void Initialize()
        {

        }
    }
}
