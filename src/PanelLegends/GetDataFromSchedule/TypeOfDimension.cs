namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    using Autodesk.Revit.DB;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Pairs a DimensionType with a display name; dimensionType stays null until set.
    /// </summary>
    public class TypeOfDimension
    {
        public DimensionType dimensionType { get; set; }
        public string Name { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeOfDimension()
        {
        }
    }
}
