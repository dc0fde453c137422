using Ixsato.Licence.UI.WPF;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Core;
using RevitTools.Helpers;
using RevitTools.PanelSchedules.CopyColumns;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Window = System.Windows.Window;
using WUF = RevitTools.Common.WpfUtilityFunctions;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class VM_Progress : DataContext
    {
        public ControlsManager ControlsManager { get; set; }

    }

    /// <summary>
    /// View model for the rule list stored in the project's feature data.
    /// </summary>
    public class VM_CopyColumns : DataContext
    {
        public Document Document;

        public ControlsManager ControlsManager { get; set; }
        CopyColumnsData CopyColumnsData;

        /// <summary>
        /// Both are read through CopyColumnsData on every access, so after LoadFromXML replaces
        /// Rules they show the loaded set.
        /// </summary>
        RuleCollection Collection => CopyColumnsData.Rules;
        public ObservableCollection<Rule> Rules => Collection.Rules;
        public Rule SelectedRule { get; set; }
        public Boolean IsSelected => SelectedRule != null;
        public Int32 CheckedRulesCount => Rules.Where(x => x.IsChecked).Count();

        public Boolean RunOnSave { get; set; }

        #region CONSTRUCTORS
        public VM_CopyColumns(Document document)
        {
            // Document must be set before GetFeatureData reads from it. RunOnSave is then taken
            // from the stored data.
            InitializeProperties(document);
            GetFeatureData();
            InitializeControlsManager();

            RunOnSave = CopyColumnsData.RunOnSave;
        }
        #endregion

        #region INITIALIZATION
        private void InitializeProperties(Document document)
        {
            Document = document;
        }

        private void GetFeatureData()
        {
            Document.GetFeatureData(Dataset.RulesGuid, out CopyColumnsData);
        }

        private void InitializeControlsManager()
        {
            ControlsManager = new ControlsManager();
            ControlsManager.SetCollection(Collection);
            CopyColumnsData.ControlsManager = ControlsManager;
        }
        #endregion

        private void SaveRules()
        {
            CopyColumnsData.SaveToDocument(Document);
        }

        public void AddRule(Rule rule)
        {
            Collection.Add(rule);
        }

        public void RemoveRules()
        {
            // The checked rules are copied first so Collection is not changed while Rules is being
            // enumerated.
            List<Rule> rules = Rules.Where(x => x.IsChecked).ToList();
            for (Int32 i = rules.Count - 1; i >= 0; i--)
            {
                Collection.Remove(rules[i]);
            }
        }

        public void MoveUpRule()
        {
            Collection.MoveUp(SelectedRule);
        }

        public void MoveDownRule()
        {
            Collection.MoveDown(SelectedRule);
        }

        public void LoadFromXML(String filePath)
        {
            CopyColumnsData data = CopyColumnsData.FromXmlFile(filePath);
            CopyColumnsData.Rules = data.Rules;
            ControlsManager.SetCollection(Collection);
        }

        public void SaveToXML(String filePath)
        {
            CopyColumnsData.ToXmlFile(filePath);
        }

        /// <summary>
        /// The progress window shows while the copy runs. Every checked rule is applied to every
        /// selected schedule, and then the rules are saved to the document.
        /// </summary>
        public void CopyData()
        {
            ProgressForm form = ProgressForm.Initialize();
            form.VM_Progress = new VM_Progress() { ControlsManager = ControlsManager };
            form.SetupForm();
            form.Show();

            // The copy runs between DetachEventHandler(false) and DetachEventHandler(true).
            CopyColumnsData.ControlsManager.DetachEventHandler(false);

            String msgs = String.Empty;

            foreach (var item in Collection.SelectedSchedules)
            {
                foreach (var rule in Rules.Where(x => x.IsChecked))
                {
                    String msg = PanelScheduleSheetInstanceHelper.Instance.Copy(item.SourceAndTarget, rule.SourceAndTargetColumns);

                    // Each non-empty message goes on its own line, so one dialog lists every
                    // failure.
                    if (!String.IsNullOrEmpty(msg))
                        msgs += "\n" + msg;
                }
            }

            if (!String.IsNullOrEmpty(msgs))
                WUF.ShowInfo(CopyColumnsData.ControlsManager.Window, msgs);

            CopyColumnsData.ControlsManager.LoadFromElement();

            CopyColumnsData.ControlsManager.DetachEventHandler(true);
            form.Close();

            CopyColumnsData.RunOnSave = RunOnSave;
            SaveRules();
        }

        /// <summary>
        /// Only reports problems and never stops the copy. For two failing schedules A and B the
        /// text reads "The values could not be copied:\nA. msg\nB. msg".
        /// </summary>
        public void VerifyData()
        {
            String msgs = String.Empty;
            String msgsLocal;

            foreach (var item in Collection.SelectedSchedules)
            {
                foreach (var rule in Rules.Where(x => x.IsChecked))
                {
                    msgsLocal = rule.SourceAndTargetColumns.CouldColumnNamesBeApplied(item.View);

                    if (!String.IsNullOrEmpty(msgsLocal))
                    {
                        // The first entry gets no leading newline.
                        if (String.IsNullOrEmpty(msgs))
                        {
                            msgs = string.Format("{0}. {1}", item.View.Name, msgsLocal);
                        }
                        else
                        {
                            msgs = String.Format("{0}\n{1}. {2}", msgs, item.View.Name, msgsLocal);
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(msgs))
                WUF.ShowInfo(CopyColumnsData.ControlsManager.Window,
                    "The values could not be copied:\n" + msgs);
        }

        public void SaveProperties()
        {
            // The current selection must have a matching RuleId in Collection, otherwise rule is
            // null and reading its Name throws.
            Rule rule = Collection.Rules.FirstOrDefault(x => Equals(x.RuleId, CopyColumnsData.Rules.GetSelection().RuleId));

            if (CopyColumnsData.Rules.GetSelection().Name != rule.Name)
            {
                CopyColumnsData.Rules.SetSelection(rule);
                CopyColumnsData.Rules.GetSelection().Name = rule.Name;
            }
            else
            {
                CopyColumnsData.Rules.SetSelection(rule);
            }
            CopyColumnsData.ControlsManager.LoadFromElement();
        }

        public void UpdateCollection()
        {
            NotifyPropertyChanged(nameof(Rules));
        }

        /// <summary>
        /// Ctrl inverts every rule, and Shift sets all rules to the opposite of the clicked rule's
        /// state. The exact match means Ctrl+Shift does neither.
        /// </summary>
        public void CheckedChanged(Rule rule)
        {
            // Ctrl -> switch
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                foreach (Rule item in Collection.Rules)
                    item.IsChecked = !item.IsChecked;
                return;
            }

            // Shift -> check/uncheck all
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                CheckRules(!rule.IsChecked);
                return;
            }
        }

        public void CheckRules(Boolean value)
        {
            foreach (Rule item in Collection.Rules)
                item.IsChecked = value;
        }
    }
}
