using System.Collections.Generic;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class VM_Result
    {
        #region Fields
        private List<ImportResult> _results;
        /// <summary>
        /// Bound to the ListView in ResultForm.
        /// </summary>
        public List<ImportResult> Results
        {
            get => _results;
            set => _results = value;
        }
        #endregion

        #region Constructors
        public VM_Result(List<ImportResult> results)
        {
            Results = results;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each sheet block is followed by a blank line, for example "A\n- m1\n\n". Returns null
        /// when there are no results.
        /// </summary>
        public string GetReport()
        {
            string message = null;

            foreach (var result in Results)
            {
                message += (result.GetFormated() + '\n');
            }

            return message;
        }
        #endregion
    }
}
