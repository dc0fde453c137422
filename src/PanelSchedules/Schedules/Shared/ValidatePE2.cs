using RevitTools.PanelSchedules.Schedules.Import;

using System.Collections.Generic;

namespace RevitTools.PanelSchedules.Schedules.Shared
{
    /// <summary>
    /// Validates the results of an import.
    /// </summary>
    public class ValidatePE2
    {
        /// <summary>
        /// Every sheet that was imported is marked Correct or Wrong by its items; a sheet whose
        /// schedule was not found (it carries that message) keeps None. No group result of its own
        /// is made, so this returns null.
        /// </summary>
        public ImportResult ImportResultValidate(List<ImportResult> importResults)
        {
            foreach (var importResult in importResults)
            {
                if (importResult.Message == null)
                    importResult.Validate();
            }

            return null;
        }
    }
}
