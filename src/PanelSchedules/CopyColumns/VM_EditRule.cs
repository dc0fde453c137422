using System;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// The rule the edit window shows; the window edits it in place.
    /// </summary>
    public class VM_EditRule : Common.DataContext
    {
        public Rule SelectedRule { get; set; }
        public RuleCollection Collection { get; }
        public CopyColumnsData CopyColumnsData { get; }

        public VM_EditRule(Rule rule)
        {
            CopyColumnsData = new CopyColumnsData();
            Collection = CopyColumnsData.Rules;
            Collection.Add(rule);
        }

        /// <summary>
        /// A rule without a name is named after its columns.
        /// </summary>
        public void OnAccepted()
        {
            if (string.IsNullOrWhiteSpace(SelectedRule.Name))
                SelectedRule.Name = $"{SelectedRule.SourceAndTargetColumns.SourceColumn} > {SelectedRule.SourceAndTargetColumns.TargetParameter}";
        }
    }
}
