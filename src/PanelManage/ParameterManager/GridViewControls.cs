namespace RevitTools.PanelManage.ParameterManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Finds the filter combo boxes, the name filter text box and the column header text blocks in
    /// the grid's visual tree, and keeps the filter lists in step with the parameter collection.
    /// </summary>
    public class GridViewControls
    {
        private ComboBox NameFilter;
        /// <summary>
        /// Holds only the four wrapped filters; the name filter is a plain ComboBox and is not
        /// listed here.
        /// </summary>
        private List<GridViewComboBox> ComboBoxes;
        private GridViewComboBox ParameterTypeFilter;
        private GridViewComboBox ParameterGroupFilter;
        private GridViewComboBox BindingOptionFilter;
        private GridViewComboBox ParameterKindFilter;
        private TextBox NameFilterText;
        private TextBlock NameFilterColumnHeader;
        private TextBlock ParameterTypeColumnHeader;
        private TextBlock ParameterGroupColumnHeader;
        private TextBlock BindingOptionColumnHeader;
        private TextBlock ParameterKindColumnHeader;

        public GridViewControls(Visual visualElement)
        {
            this.GetControls(visualElement);
        }

        /// <summary>
        /// Each lookup matches both control type and name, so renaming a control in the grid markup
        /// breaks the link made here.
        /// </summary>
        private void GetControls(Visual visualElement)
        {
            this.ComboBoxes = new List<GridViewComboBox>();

            // The name filter keeps fixed entries in a fixed order, so it is not wrapped in a
            // GridViewComboBox, which sorts its items.
            this.NameFilter = this.GetChildrenByType(visualElement, typeof(ComboBox), "NameFilter") as ComboBox;

            this.ParameterTypeFilter = new GridViewComboBox(this.GetChildrenByType(visualElement, typeof(ComboBox), "ParameterTypeFilter") as ComboBox);
            this.ComboBoxes.Add(this.ParameterTypeFilter);
            this.ParameterGroupFilter = new GridViewComboBox(this.GetChildrenByType(visualElement, typeof(ComboBox), "ParameterGroupFilter") as ComboBox);
            this.ComboBoxes.Add(this.ParameterGroupFilter);
            this.BindingOptionFilter = new GridViewComboBox(this.GetChildrenByType(visualElement, typeof(ComboBox), "BindingOptionFilter") as ComboBox);
            this.ComboBoxes.Add(this.BindingOptionFilter);

            this.ParameterKindFilter = new GridViewComboBox(this.GetChildrenByType(visualElement, typeof(ComboBox), "ParameterKindFilter") as ComboBox);
            this.ComboBoxes.Add(this.ParameterKindFilter);
            this.NameFilterText = this.GetChildrenByType(visualElement, typeof(TextBox), "NameFilterText") as TextBox;
            this.NameFilterColumnHeader = this.GetChildrenByType(visualElement, typeof(TextBlock), "NameFilterColumnHeader") as TextBlock;
            this.ParameterTypeColumnHeader = this.GetChildrenByType(visualElement, typeof(TextBlock), "ParameterTypeColumnHeader") as TextBlock;
            this.ParameterGroupColumnHeader = this.GetChildrenByType(visualElement, typeof(TextBlock), "ParameterGroupColumnHeader") as TextBlock;
            this.BindingOptionColumnHeader = this.GetChildrenByType(visualElement, typeof(TextBlock), "BindingOptionColumnHeader") as TextBlock;
            this.ParameterKindColumnHeader = this.GetChildrenByType(visualElement, typeof(TextBlock), "ParameterKindColumnHeader") as TextBlock;
        }

        private Visual GetChildrenByType(Visual visualElement, Type typeElement, string nameElement)
        {
            // A null root falls back to GridViewManager.GridViewVisual, so the constructor can be
            // given null once that visual is set.
            if (visualElement == null)
                visualElement = GridViewManager.GridViewVisual;

            return visualElement.FindChildByType(typeElement, nameElement);
        }

        public void FillControls(ObservableCollection<DefinitionContainer> definitions)
        {
            // The All option goes in first; GridViewComboBox.AddItem then keeps it at index 0
            // while later values are sorted in.
            this.ParameterTypeFilter.AddItem(GridViewMain.GetLocalization(user_interface.AllOption));
            this.ParameterGroupFilter.AddItem(GridViewMain.GetLocalization(user_interface.AllOption));
            this.BindingOptionFilter.AddItem(GridViewMain.GetLocalization(user_interface.AllOption));
            this.ParameterKindFilter.AddItem(GridViewMain.GetLocalization(user_interface.AllOption));

            // Each filter gets every distinct value once, and a value already listed is skipped.
            // Every AddItem also selects the value it adds, so each filter ends with its last
            // newly added value selected.
            foreach (DefinitionContainer definitionContainer in definitions)
            {
                if (!this.ParameterTypeFilter.Contains(definitionContainer.ParameterTypeLocalized))
                    this.ParameterTypeFilter.AddItem(definitionContainer.ParameterTypeLocalized);

                if (!this.ParameterGroupFilter.Contains(definitionContainer.ParameterGroupLocalized))
                    this.ParameterGroupFilter.AddItem(definitionContainer.ParameterGroupLocalized);

                if (!this.BindingOptionFilter.Contains(definitionContainer.BindingOption))
                    this.BindingOptionFilter.AddItem(definitionContainer.BindingOption);

                if (!this.ParameterKindFilter.Contains(definitionContainer.ParameterKind))
                    this.ParameterKindFilter.AddItem(definitionContainer.ParameterKind);
            }
        }

        /// <summary>
        /// Adds only the values of the new parameter that a filter does not list yet; values
        /// already listed are left untouched.
        /// </summary>
        public void UpdateControls_Add(DefinitionContainer addedParameter)
        {
            if (!this.ParameterTypeFilter.Contains(addedParameter.ParameterTypeLocalized))
                this.ParameterTypeFilter.AddItem(addedParameter.ParameterTypeLocalized);

            if (!this.ParameterGroupFilter.Contains(addedParameter.ParameterGroupLocalized))
                this.ParameterGroupFilter.AddItem(addedParameter.ParameterGroupLocalized);

            if (!this.BindingOptionFilter.Contains(addedParameter.BindingOption))
                this.BindingOptionFilter.AddItem(addedParameter.BindingOption);

            if (!this.ParameterKindFilter.Contains(addedParameter.ParameterKind))
                this.ParameterKindFilter.AddItem(addedParameter.ParameterKind);
        }

        /// <summary>
        /// definitions must already exclude removedDefinition; otherwise each of its values is
        /// still found and no filter entry is removed.
        /// </summary>
        public void UpdateControls_Remove(ObservableCollection<DefinitionContainer> definitions, DefinitionContainer removedDefinition)
        {
            // A value leaves its filter only when no remaining definition still has it. For
            // example, removing the only Length parameter drops Length from the type filter, while
            // a second Length parameter keeps it there.
            if (removedDefinition.ParameterTypeLocalized != null)
            {
                bool parameterTypeExists = definitions.Any(definition => definition.ParameterTypeLocalized == removedDefinition.ParameterTypeLocalized);
                if (!parameterTypeExists)
                {
                    this.ParameterTypeFilter.RemoveItem(removedDefinition.ParameterTypeLocalized);
                }
            }

            if (removedDefinition.ParameterGroupLocalized != null)
            {
                bool parameterGroupExists = definitions.Any(definition => definition.ParameterGroupLocalized == removedDefinition.ParameterGroupLocalized);
                if (!parameterGroupExists)
                {
                    this.ParameterGroupFilter.RemoveItem(removedDefinition.ParameterGroupLocalized);
                }
            }

            if (removedDefinition.BindingOption != null)
            {
                bool bindingOptionExists = definitions.Any(definition => definition.BindingOption == removedDefinition.BindingOption);
                if (!bindingOptionExists)
                {
                    this.BindingOptionFilter.RemoveItem(removedDefinition.BindingOption);
                }
            }

            if (removedDefinition.ParameterKind != null)
            {
                bool parameterKindExists = definitions.Any(definition => definition.ParameterKind == removedDefinition.ParameterKind);
                if (!parameterKindExists)
                {
                    this.ParameterKindFilter.RemoveItem(removedDefinition.ParameterKind);
                }
            }
        }

        /// <summary>
        /// The four filter columns return a string, and the All option when nothing is selected.
        /// The name filter returns its raw SelectedItem, which can be null.
        /// </summary>
        public object GetSelectedItem(GridViewControlsEnum control)
        {
            switch (control)
            {
                case GridViewControlsEnum.NameFilter:
                    return this.NameFilter.SelectedItem;
                case GridViewControlsEnum.ParameterTypeFilter:
                    return this.ParameterTypeFilter.GetSelectedItem();
                case GridViewControlsEnum.ParameterGroupFilter:
                    return this.ParameterGroupFilter.GetSelectedItem();
                case GridViewControlsEnum.BindingOptionFilter:
                    return this.BindingOptionFilter.GetSelectedItem();
                case GridViewControlsEnum.ParameterKindFilter:
                    return this.ParameterKindFilter.GetSelectedItem();
                // Enum values without a case here yield null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Entries are appended without a duplicate check, so a second call lists each of them
        /// twice. The order here is the order shown in the drop-down.
        /// </summary>
        public void FillNameFilter()
        {
            this.NameFilter.Items.Add(DictNames.NameFilterAll);
            this.NameFilter.Items.Add(DictNames.NameFilterOption2);
            this.NameFilter.Items.Add(DictNames.NameFilterOption3);
            this.NameFilter.Items.Add(DictNames.NameFilterOption4);
            this.NameFilter.Items.Add(DictNames.NameFilterCustomText);
            this.NameFilter.Items.Add(DictNames.NameFilterOption6);
            this.NameFilter.Items.Add(DictNames.NameFilterOption7);

        }

        /// <summary>
        /// Returns the typed text only when the custom-text entry is chosen, the chosen entry's
        /// text otherwise, and an empty string when nothing is selected.
        /// </summary>
        public string GetNameFilterText()
        {
            if (this.NameFilter.SelectedItem != null)
            {
                if (this.NameFilter.SelectedItem.ToString() == DictNames.NameFilterCustomText)
                    return this.NameFilterText.Text;
                else
                    return this.NameFilter.SelectedItem.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// The header text blocks must already have been found by GetControls before this runs.
        /// </summary>
        public void SetGridViewLocalization()
        {
            this.NameFilterColumnHeader.Text = GridViewMain.GetLocalization(user_interface.NameFilterColumnHeader);
            this.ParameterTypeColumnHeader.Text = GridViewMain.GetLocalization(user_interface.ParameterTypeColumnHeader);
            this.ParameterGroupColumnHeader.Text = GridViewMain.GetLocalization(user_interface.ParameterGroupColumnHeader);
            this.BindingOptionColumnHeader.Text = GridViewMain.GetLocalization(user_interface.BindingOptionColumnHeader);
            this.ParameterKindColumnHeader.Text = GridViewMain.GetLocalization(user_interface.ParameterKindColumnHeader);
        }
    }
}
