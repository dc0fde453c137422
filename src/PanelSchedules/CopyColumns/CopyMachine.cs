using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class CopyMachine
    {
        private Document Document;
        private CategorySet CategorySet;
        private List<Rule> Rules;
        private RuleCollection Collection;

        public CopyMachine(RuleCollection collection, Document document)
        {
            Document = document;
            InitializeProperties(collection);
        }

        private void InitializeProperties(RuleCollection collection)
        {
            Collection = collection;
            // The checked rules, in the order of the list.
            Rules = collection.Rules.Where(r => r.IsChecked).ToList();
        }

        /// <summary>
        /// CopyOnSave takes no arguments, while CopyOnClick needs a ControlsManager.
        /// </summary>
        public void CopyOnSave()
        {
            Report(Copy());
        }

        public void CopyOnClick(ControlsManager controls)
        {
            controls.ActivateProcess();
            string messages = Copy();
            controls.CloseProcess();

            Report(messages);
        }

        /// <summary>
        /// Applies every checked rule to every selected schedule; returns the problems.
        /// </summary>
        private string Copy()
        {
            var messages = new List<string>();
            foreach (var item in Collection.SelectedSchedules)
            {
                foreach (var rule in Rules)
                {
                    string message = PanelScheduleSheetInstanceHelper.Instance.Copy(item.SourceAndTarget, rule.SourceAndTargetColumns);
                    if (!String.IsNullOrEmpty(message))
                        messages.Add(message);
                }
            }

            return String.Join("\n", messages);
        }

        private void Report(string messages)
        {
            if (!String.IsNullOrEmpty(messages))
                TaskDialog.Show(Dataset.DataStorageName, messages);
        }
    }
}
