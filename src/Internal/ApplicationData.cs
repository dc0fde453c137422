using Autodesk.Revit.DB;

namespace RevitTools.Internal
{
    /// <summary>
    /// Add-in and host details, which GetAsContent returns as a single string.
    /// </summary>
    public class ApplicationData
    {
        string Template;
        public string AppName, AppVersion, AppHostName, AppHostVersion, FeedbackType, RelatedFeature;

        public string GetAsContent()
        {
            
            return default(string);
        }

    }
}
