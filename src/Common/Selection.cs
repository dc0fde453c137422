using Autodesk.Revit.UI;

namespace RevitTools.Common
{
    /// <summary>
    /// The document whose selection a view model reads and sets.
    /// </summary>
    public class Selection
    {
        public Selection(UIApplication uiApplication, string name) : this(uiApplication.ActiveUIDocument)
        {
            Name = name;
        }

        public Selection(UIDocument uiDocument)
        {
            UIDocument = uiDocument;
        }

        public UIDocument UIDocument { get; }

        public string Name { get; }
    }
}
