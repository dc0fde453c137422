using System.Collections.Generic;
using System.Windows.Media;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class ImportResult
    {
        #region Fields
        private OperationResult OperationResult;

        public List<ImportResultItem> ResultItems;

        public string WorksheetName { get; set; }
        /// <summary>
        /// None, the starting state and the state of ScheduleNotFound, shows as "Not imported" in
        /// gray.
        /// </summary>
        public string Description
        {
            get
            {
                switch (OperationResult)
                {
                    case OperationResult.Correct:
                        return "Imported";
                    case OperationResult.Wrong:
                        return "Imported with errors";
                    default:
                        return "Not imported";
                }
            }
        }
        public Brush Color
        {
            get
            {
                switch (OperationResult)
                {
                    case OperationResult.Correct:
                        return Brushes.Green;
                    case OperationResult.Wrong:
                        return Brushes.Red;
                    default:
                        return Brushes.Gray;
                }
            }
        }
        public string Message { get; set; }

        /// <summary>
        /// True for both None and Wrong.
        /// </summary>
        public bool Unsuccessful => OperationResult != OperationResult.Correct;
        #endregion

        #region Constructors
        public ImportResult(string workSheetName)
        {
            WorksheetName = workSheetName;
            InitializeProperties();
        }
        #endregion

        #region Methods
        private void InitializeProperties()
        {
            OperationResult = OperationResult.None;

            // Create a list of results for data.
            ResultItems = new List<ImportResultItem> ();
        }
        /// <summary>
        /// Returns null for an empty list; in GetFormated that prints as nothing after the sheet
        /// name.
        /// </summary>
        private string GetFormatedItems()
        {
            string message = null;
            foreach (var result in ResultItems)
                message += $"- {result.Message}\n";

            return message;
        }
        /// <summary>
        /// An empty list gives Correct; any failed item gives Wrong.
        /// </summary>
        public void Validate()
        {
            var worst = OperationResult.Correct;

            foreach (var result in ResultItems)
                if (!result.OperationResult)
                    worst = OperationResult.Wrong;

            Validate(worst);
        }
        public void Validate(OperationResult operationResult)
        {
            OperationResult = operationResult;
        }
        /// <summary>
        /// For example sheet "A" with two items gives "A\n- m1\n- m2\n".
        /// </summary>
        public string GetFormated()
        {
            return $"{WorksheetName}\n{GetFormatedItems()}";
        }

        /// <summary>
        /// Message is shown in the window but is not part of GetFormated, so the report lists only
        /// the sheet name.
        /// </summary>
        public static ImportResult ScheduleNotFound(string worksheetName)
        {
            return new ImportResult(worksheetName)
            {
                OperationResult = OperationResult.None,
                Message = "Schedule with the same name not found."
            };
        }
        #endregion
    }
}
