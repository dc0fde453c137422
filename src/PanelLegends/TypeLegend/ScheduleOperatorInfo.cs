using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// One filter operator of a schedule: its Revit filter type, the operator's name as the
    /// filter operators are named, a short sign and the name shown in the operator combo.
    /// </summary>
    public class ScheduleOperatorInfo
    {
        public ScheduleFilterType type { get; set; }
        public string ecsoperator { get; set; }
        public string coshortname { get; set; }
        public string coname { get; set; }
    }
}
