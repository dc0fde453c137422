using Autodesk.Revit.DB.Events;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public class Utils
    {
        /// <summary>
        /// The signature matches the FailuresProcessing event handler, so it can be subscribed with
        /// +=.
        /// </summary>
        public static void FailuresProcessing(object sender, FailuresProcessingEventArgs e)
        {

        }
    }
}
