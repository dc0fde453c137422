namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Position of one viewport; both coordinates default to 0 when unset.
    /// </summary>
    public class ViewPortXY
    {
        public double ViewPortX { get; set; }
        public double ViewPortY { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewPortXY()
        {
        }
    }
}
