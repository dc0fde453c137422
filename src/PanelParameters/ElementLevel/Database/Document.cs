namespace RevitTools.PanelParameters.ElementLevel.Database.Semantic
{
    /// <summary>
    /// The document the tool works on, set when the dialog starts and when the updater runs.
    /// </summary>
    public static class Document
    {
        public static Autodesk.Revit.DB.Document Active { get; set; }

        public static Autodesk.Revit.DB.Document GetActiveAsReturned()
        {
            return Active;
        }
    }
}
