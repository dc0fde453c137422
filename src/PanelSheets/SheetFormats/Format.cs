using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// The paper formats a sheet's title block size is named by: the ISO A series, in millimetres.
    /// </summary>
    public class Format
    {
        public List<Tuple<string, double, double>> Sizes { get; } = new List<Tuple<string, double, double>>
        {
            Tuple.Create("A0", 1189.0, 841.0),
            Tuple.Create("A1", 841.0, 594.0),
            Tuple.Create("A2", 594.0, 420.0),
            Tuple.Create("A3", 420.0, 297.0),
            Tuple.Create("A4", 297.0, 210.0)
        };

        /// <summary>
        /// The name of the format of this size (in feet, either way round), or its size in millimetres ("1000x594")
        /// when it is none of them.
        /// </summary>
        public string GetName(double width, double height)
        {
            double long_ = Math.Round(Math.Max(width, height) * 304.8), short_ = Math.Round(Math.Min(width, height) * 304.8);
            var size = Sizes.FirstOrDefault(s => Math.Abs(s.Item2 - long_) <= 1 && Math.Abs(s.Item3 - short_) <= 1);
            return size?.Item1 ?? $"{Math.Round(width * 304.8)}x{Math.Round(height * 304.8)}";
        }
    }
}
