/*
 * Builds the route length report as text: one section per distinct MEP system, listing the summed
 * length of each element kind it holds and then its total, converted from Revit's internal feet to
 * rounded millimetres. Print first totals all elements, then asks GetMepSystemResult for each
 * system in turn. Both work on shared running-sum fields, which each section clears before
 * counting. Any exception while building collapses the whole report to the fallback text, and the
 * sums are cleared again when the try ends.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;


using System;
using System.Linq;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    class Result
    {
        /// <summary>
        /// Only GetUnits reads it.
        /// </summary>
        private Document Document;
        private RouteLengthInfo RouteLengthInfo;

        // General properties
        private double TotalLength;
        /// <summary>
        /// Sum over every basic element across all systems, added to by Print; ResetProperties
        /// leaves it as it is.
        /// </summary>
        private double _elementLength;

        //      Pipes' properties
        private double _pipeLength;
        /// <summary>
        /// These per-system sums, like the others below, hold feet and are cleared by
        /// ResetProperties before each section is counted.
        /// </summary>
        private double _pipeFittingsLength;
        private double _pipeAccessoryLength;
        private double _pipeFlexLength;

        //      Ducts' properties
        private double _ductLength;
        private double _ductFittingsLength;
        private double _ductAccessoryLength;
        private double _ductFlexLength;

        //      Conduits' properties
        private double _conduitLength;
        private double _conduitFitting;

        //      CableTrays' properties
        private double _cableTrayLength;
        private double _cableTrayFitting;

        /// <summary>
        /// initial constructor
        /// </summary>
        /// <param name="document"></param>
        /// <param name="routeLengthInfo"></param>
        public Result(
            Document document,
            RouteLengthInfo routeLengthInfo
            )
        {
            // Only the two references are kept; no work happens until Print.
            Document = document;
            RouteLengthInfo = routeLengthInfo;
            _elementLength = 0;
            _pipeLength = 0;
            _ductLength = 0;
        }

        /// <summary>
        /// Print the result information of RouteLength
        /// </summary>
        /// <returns></returns>
        internal string Print()
        {
            // An empty element list returns early, before the try, so the finally reset does not
            // run on this path.
            if (RouteLengthInfo.BasicElements.Count == 0)
                return GetNullMepSystemResult();

            string content = string.Empty;
            try
            {
                // Every element counts here regardless of its system.
                RouteLengthInfo.BasicElements
                    .ForEach(t =>
                    {
                        GetElementBasicLength(t);
                    });

                // Sections follow MEPSystems order.
                RouteLengthInfo.MEPSystems
                    .ForEach(t =>
                    {
                        content = $"{content}{GetMepSystemResult(t)}";
                    });

                // The underscore run closes the report.
                return content + "_____";
            }
            catch (Exception ex)
            {
                // One failing section discards the whole report, including sections already built.
                return "No data";
            }
            finally
            {
                // Runs after the report or the fallback, leaving the per-system sums at zero.
                ResetProperties();
            }
        }

        /// <summary>
        /// Get result of a null mepSystem
        /// </summary>
        /// <returns></returns>
        private string GetNullMepSystemResult()
        {
            // Same text as the exception fallback, so the two cases read alike.
            return "No data";
        }

        /// <summary>
        /// Get element basic length value
        /// </summary>
        /// <param name="elementBasic"></param>
        private void GetElementBasicLength(ElementBasic elementBasic)
        {
            // Adds without rounding, in the same units the sections later multiply by 304.8.
            _elementLength += elementBasic.Length;
        }

        /// <summary>
        /// Get the result of a mepSystem
        /// </summary>
        /// <param name="mepSystem"></param>
        /// <returns></returns>
        private string GetMepSystemResult(MEPSystem mepSystem)
        {
            // Without this reset the previous system's sums would leak into this section.
            ResetProperties();
            // Elements with no system match a null entry in MEPSystems and form a section named
            // '-'.
            foreach (var element in RouteLengthInfo.BasicElements.Where(t => t.MEPSystem == mepSystem))
            {
                // Exact kinds must be tested before the StartsWith fallbacks, since 'PipeStraight'
                // also starts with 'Pipe'; e.g. 'PipeTee' misses the three exact pipe kinds and
                // lands in pipe fittings.
                var kind = element.ElementType.ToString();
                if (kind == "PipeStraight") _pipeLength += element.Length;
                else if (kind == "PipeFlex") _pipeFlexLength += element.Length;
                else if (kind == "PipeAccessory") _pipeAccessoryLength += element.Length;
                else if (kind.StartsWith("Pipe")) _pipeFittingsLength += element.Length;
                else if (kind == "DuctStraight") _ductLength += element.Length;
                else if (kind == "DuctFlex") _ductFlexLength += element.Length;
                else if (kind == "DuctAccessory") _ductAccessoryLength += element.Length;
                else if (kind.StartsWith("Duct")) _ductFittingsLength += element.Length;
                else if (kind == "ConduitStraight") _conduitLength += element.Length;
                else if (kind == "ConduitFitting") _conduitFitting += element.Length;
                else if (kind == "CableTrayStraight") _cableTrayLength += element.Length;
                else if (kind == "CableTrayFitting") _cableTrayFitting += element.Length;
                // Every element adds to the total, even a kind no branch takes, so the total can
                // exceed the sum of the printed lines.
                TotalLength += element.Length;
            }

            // One line per kind that the system holds, then the total, in millimetres.
            var content = $"{mepSystem?.Name ?? "-"}\n";
            // The order of this array sets the order of lines in each section.
            var lines = new (double length, string prefix)[]
            {
                (_pipeLength, "Pipe: "), (_pipeFittingsLength, "Pipe fittings: "), (_pipeAccessoryLength, "Pipe accessories: "), (_pipeFlexLength, "Flex pipe: "),
                (_ductLength, "Duct: "), (_ductFittingsLength, "Duct fittings: "), (_ductAccessoryLength, "Duct accessories: "), (_ductFlexLength, "Flex duct: "),
                (_conduitLength, "Conduit: "), (_conduitFitting, "Conduit fittings: "), (_cableTrayLength, "Cable tray: "), (_cableTrayFitting, "Cable tray fittings: "),
            };
            // Zero sums are skipped; a sum of 5.0 ft becomes 5.0 × 304.8 = 1524 mm.
            foreach (var line in lines.Where(t => t.length > 0))
                content += GetLine(Math.Round(line.length * 304.8, 0), line.prefix);
            // The total line is written even when every kind line was skipped.
            return content + GetLine(Math.Round(TotalLength * 304.8, 0), "Total: ");
        }

        /// <summary>
        /// Reset properties
        /// </summary>
        private void ResetProperties()
        {
            TotalLength = 0;
            _pipeLength = 0;
            _pipeFittingsLength = 0;
            _pipeAccessoryLength = 0;
            _pipeFlexLength = 0;
            _ductLength = 0;
            _ductFittingsLength = 0;
            _ductAccessoryLength = 0;
            _ductFlexLength = 0;
            _conduitLength = 0;
            _conduitFitting = 0;
            _cableTrayLength = 0;
            _cableTrayFitting = 0;
        }

        /// <summary>
        /// Get the unit of the project
        /// </summary>
        /// <returns></returns>
        private string GetUnits()
        {
            var fdo = Document.GetUnits()
                .GetFormatOptions(UnitType.UT_Length);
            var units = fdo.GetUnitTypeId();
            var symbolAndUnit = string.Empty;
            // Formats zero in project length units, such as "0 mm".
            symbolAndUnit = UnitFormatUtils.Format(
                Document.GetUnits(), UnitType.UT_Length, 0, false, false);
            return symbolAndUnit;
        }

        /// <summary>
        ///  Get the error message of exception
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string ErrMsg(string ex)
        {
            return $"{ex}";
        }

        /// <summary>
        /// Get value for parameter with millimeter value input type
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetVal(double value)
        {
            // https://forums.autodesk.com/t5/revit-api-forum/wrong-api-value-for-height-offset-parameter/td-p/6828093
            var millimetres = Math.Round(value * 304.8, 0).ToString();
            // With more than one system every value gets the '# ' marker; e.g. 1.0 ft with two
            // systems gives '# 305'.
            if (RouteLengthInfo.MEPSystems.Count > 1)
                millimetres = $"# {millimetres}";

            return millimetres;
        }

        /// <summary>
        /// Retunr result with prefix and millimeter value
        /// </summary>
        /// <param name="millimetres"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private string GetLine(double millimetres, string prefix)
        {
            // For example "# Pipe: 1524".
            string result =  $"# {prefix}{millimetres}";
            // Each line ends in a newline, so sections need no extra separator.
            return result + "\n";
        }
    }
}
