namespace RevitTools.PanelLegends.GetDataFromSchedule

{
    using Autodesk.Revit.DB;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Pairs a schedule view's display name with its ElementId.
    /// </summary>
    public class ViewSchedules
    {
        public string ViewScheduleName { get; set; }
        public ElementId ID { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewSchedules()
        {
        }
    }
}
