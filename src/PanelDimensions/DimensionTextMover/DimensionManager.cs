using Autodesk.Revit.DB;
using RevitTools.Helper;
using RevitTools.Internal;
using RevitTools.Utilities;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    /// <summary>
    /// Holds the document the text moves would run against.
    /// </summary>
    public class DimensionManager
    {
        private Document Document;

        public DimensionManager(Document document)
        {
            Document = document;
        }

        /// <summary>
        /// Has no body, so calling it changes nothing in the document.
        /// </summary>
        public void AdjustDimensionText(Properties properties)
        {
        }

        /// <summary>
        /// Has no body, so calling it changes nothing in the document.
        /// </summary>
        public void ResetDimensionText(Properties properties)
        {
        }
    }

}
