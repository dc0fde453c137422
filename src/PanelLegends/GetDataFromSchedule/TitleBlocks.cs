namespace RevitTools.PanelLegends.GetDataFromSchedule

{
    using Autodesk.Revit.DB;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Describes a title block by two name strings and its ElementId.
    /// </summary>
    public class TitleBlocks
    {
        public string TitleBlockName { get; set; }
        public string TitleBlockNamev2 { get; set; }
        public ElementId ID { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TitleBlocks()
        {
        }
    }
}
