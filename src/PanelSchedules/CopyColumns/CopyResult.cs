using System.Net.Http.Headers;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RevitTools;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class CopyResult
    {
        public bool Result;
        public object ResultValue;
        public ResultFlag ResultFlag;

        /// <summary>
        /// These two constructors differ only in taking a plain message or a ResultFlag, which
        /// pairs a Validate flag with its own Message.
        /// </summary>
        public CopyResult(bool result, string message)
        {
        }

        public CopyResult(bool result, ResultFlag resultFlag)
        {
        }

        public CopyResult(Parameter targetParameter, FormatResult formatResult)
        {
        }

        private void TrySetParameter(Parameter parameter)
        {
        }
    }
}
