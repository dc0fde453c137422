using Autodesk.Revit.DB;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// A family of the catalogue project: the document that holds its types and the family's name.
    /// </summary>
    public class FamilyInfo
    {
        public Document Doc { get; set; }

        public string Info { get; set; }
    }
}
