namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Pairs a numeric scale with its display name; scale is 0 until set.
    /// </summary>
    public class Scales
    {
        public double scale { get; set; }
        public string Name { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Scales()
        {
        }
    }
}
