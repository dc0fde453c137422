namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    using Autodesk.Revit.DB;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Pairs a TextNoteType with a display name; TextNoteType stays null until assigned.
    /// </summary>
    public class TypeOfLegendName
    {
        public TextNoteType TextNoteType { get; set; }
        public string Name { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeOfLegendName()
        {
        }
    }
}
