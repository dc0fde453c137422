using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public partial class TextCell : Cell 
    {
        public TextCell(CellData cellData) : base(cellData)
        {
        }

        public override object FormatedValue
        { get { return CellData.Value ?? string.Empty; } }

        /// <summary>
        /// Always 0, so text cells never take the base identity offset.
        /// </summary>
        public override int GetExcelCellNumber(bool importExpected)
        {
            return 0;
        }
    }
}
