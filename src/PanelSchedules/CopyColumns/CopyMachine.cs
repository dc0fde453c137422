using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class CopyMachine
    {
        private Document Document;
        private CategorySet CategorySet;
        private List<Rule> Rules;

        public CopyMachine(RuleCollection collection, Document document)
        {
        }

        private void InitializeProperties(RuleCollection collection)
        {
        }

        /// <summary>
        /// CopyOnSave takes no arguments, while CopyOnClick needs a ControlsManager.
        /// </summary>
        public void CopyOnSave()
        {
        }

        public void CopyOnClick(ControlsManager controls)
        {
        }
    }
}
