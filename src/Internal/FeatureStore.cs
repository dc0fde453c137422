using Autodesk.Revit.DB;

namespace RevitTools.Internal
{
    /// <summary>
    /// Base for per-feature data. Subclasses read the document context through the protected
    /// DocumentData field.
    /// </summary>
    public class FeatureStore
    {

        protected DocumentData DocumentData;


        protected string DocumentPath => null;


        protected string AutodeskUser => null;


        public FeatureStore()
        {
        }

        public FeatureStore(DocumentData documentData)
        {
            DocumentData = documentData;
        }

    }
}
