using Autodesk.Revit.DB;



namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Wraps building a Result from the stored info and document.
    /// </summary>
    class ResultManager
    {
        private RouteLengthInfo RouteLengthInfo;
        private Document Document;

        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="routeLengthInfo"></param>
        /// <param name="document"></param>
        public ResultManager(
            RouteLengthInfo routeLengthInfo,
            Document document
            )
        {
            RouteLengthInfo = routeLengthInfo;
            Document = document;
        }

        /// <summary>
        /// Show the route length information
        /// </summary>
        internal void Show()
        {
            // The printed text goes into a local and is not returned or displayed.
            var result = new Result(
                    Document,
                    RouteLengthInfo
                    ).Print();
        }
    }
}
