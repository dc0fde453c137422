using Autodesk.Revit.DB;


namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Pairs a door instance with the view its geometry is read from; DataCollector sets both
    /// together.
    /// </summary>
    public class DataPackage
    {
        public View ActiveView;

        public FamilyInstance Door;
    }
}
