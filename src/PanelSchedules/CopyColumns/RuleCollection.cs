using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RevitTools.Common;
using RevitTools.Internal;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// What a rule copies: the values of a schedule column into a parameter of the listed elements.
    /// </summary>
    public class CopyRule : DataContext
    {
        public ColumnPair SourceAndTargetColumns { get; set; } = new ColumnPair();

        /// <summary>
        /// Values written per row, used to size the progress.
        /// </summary>
        [XmlIgnore]
        public int Count => 1;
    }

    public class Rule : CopyRule
    {
        private bool _isChecked = true;

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; NotifyPropertyChanged(); }
        }

        public string Name { get; set; }
        public Guid RuleId { get; set; } = Guid.NewGuid();
    }

    /// <summary>
    /// The source column, by its heading in the schedule, and the target parameter, by its name.
    /// </summary>
    public class ColumnPair
    {
        public string SourceColumn { get; set; }
        public string TargetParameter { get; set; }

        /// <summary>
        /// The schedule field shown under the source column's heading, or null.
        /// </summary>
        public ScheduleField GetSourceField(ViewSchedule schedule)
        {
            var definition = schedule.Definition;
            return Enumerable.Range(0, definition.GetFieldCount()).Select(definition.GetField)
                .FirstOrDefault(f => !f.IsHidden && f.ColumnHeading == SourceColumn);
        }

        /// <summary>
        /// Empty when the schedule shows the source column and its elements carry the target
        /// parameter; otherwise the reason.
        /// </summary>
        public string CouldColumnNamesBeApplied(ViewSchedule schedule)
        {
            if (GetSourceField(schedule) == null)
                return Flags.SourceNotFound.Message;

            var elements = new FilteredElementCollector(schedule.Document, schedule.Id).ToElements();
            if (elements.Any(e => e.LookupParameter(TargetParameter) == null))
                return Flags.TargetNotFound.Message;

            return string.Empty;
        }
    }

    /// <summary>
    /// A schedule the rules are applied to: its elements are the targets and its columns the
    /// sources.
    /// </summary>
    public class SelectedSchedule
    {
        public ViewSchedule View;
        public ViewSchedule SourceAndTarget => View;
    }

    /// <summary>
    /// The project's copy rules, in the order they run, and the one selected in the window.
    /// </summary>
    public class RuleCollection : DataContext
    {
        private DocumentData DocumentData;
        private Guid SelectedRuleId;

        public ObservableCollection<Rule> Rules { get; set; } = new ObservableCollection<Rule>();

        public RuleCollection()
        {
        }

        public RuleCollection(DocumentData documentData, IEnumerable<Rule> rules)
        {
            DocumentData = documentData;
            if (rules != null)
                Rules = new ObservableCollection<Rule>(rules);
        }

        [XmlIgnore]
        public Rule FirstRule => Rules.FirstOrDefault();

        /// <summary>
        /// The active schedule; when the active view is none, every schedule that any checked
        /// rule applies to (the copy reports the rules that do not apply to it).
        /// </summary>
        [XmlIgnore]
        public List<SelectedSchedule> SelectedSchedules
        {
            get
            {
                var document = DocumentData?.Document;
                if (document == null)
                    return new List<SelectedSchedule>();

                if (document.ActiveView is ViewSchedule active)
                    return new List<SelectedSchedule> { new SelectedSchedule { View = active } };

                var rules = Rules.Where(r => r.IsChecked).ToList();
                return new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>()
                    .Where(s => !s.IsTemplate && rules.Any(r => r.SourceAndTargetColumns.CouldColumnNamesBeApplied(s) == string.Empty))
                    .Select(s => new SelectedSchedule { View = s }).ToList();
            }
        }

        public void Add(Rule rule)
        {
            Rules.Add(rule);
            SetSelection(rule);
        }

        public void Remove(Rule rule)
        {
            Rules.Remove(rule);
        }

        public void MoveUp(Rule rule)
        {
            int index = Rules.IndexOf(rule);
            if (index > 0)
                Rules.Move(index, index - 1);
        }

        public void MoveDown(Rule rule)
        {
            int index = Rules.IndexOf(rule);
            if (index >= 0 && index < Rules.Count - 1)
                Rules.Move(index, index + 1);
        }

        /// <summary>
        /// The selected rule, or the first one when none is selected.
        /// </summary>
        public Rule GetSelection()
        {
            return Rules.FirstOrDefault(r => r.RuleId == SelectedRuleId) ?? FirstRule;
        }

        public void SetSelection(Rule rule)
        {
            SelectedRuleId = rule?.RuleId ?? Guid.Empty;
        }

        /// <summary>
        /// Reads the rules kept in the project's entity.
        /// </summary>
        public void LoadRules(ref Entity entity)
        {
            var text = entity.Get<string>("RuleCollection");
            if (string.IsNullOrEmpty(text))
                return;

            Rules = new ObservableCollection<Rule>(((RuleCollection)Utils.DeserializeObject<RuleCollection>(text)).Rules);
        }
    }
}
