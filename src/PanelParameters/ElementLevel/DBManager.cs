using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// One element of the active document: its extent and the level it, or its host, stands on.
    /// </summary>
    public class DBManager
    {
        public Element Element { get; private set; }

        public XYZ ElementTop => Element.get_BoundingBox(null).Max;

        public XYZ ElementBottom => Element.get_BoundingBox(null).Min;

        public DBManager()
        {
        }

        public DBManager(Element element)
        {
            PopulateTypesAndElements(element);
        }

        public void PopulateTypesAndElements(Element element)
        {
            Element = element;
        }

        /// <summary>
        /// The level of the element, else the one of its host; invalid when none has one.
        /// </summary>
        public ElementId GetHostLevel()
        {
            if (Element.LevelId != ElementId.InvalidElementId)
                return Element.LevelId;
            return (Element as FamilyInstance)?.Host is Element host ? new DBManager(host).GetHostLevel() : ElementId.InvalidElementId;
        }
    }
}
