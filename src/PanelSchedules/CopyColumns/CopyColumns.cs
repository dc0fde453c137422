using Ixsato.Licence.UI.WPF;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using RevitTools.Common;
using RevitTools.Core;
using RevitTools.Helpers;
using RevitTools.PanelSchedules.CopyColumns;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Serialization;
using WUF = RevitTools.Common.WpfUtilityFunctions;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// Holds the keys and names under which the rule data is stored in the project.
    /// </summary>
    public static class Dataset
    {
        public static string DataStorageName;
        /// <summary>
        /// Passed to GetFeatureData as the key of the stored rule data.
        /// </summary>
        public static Guid RulesGuid;

        public const string Identity = "ArkIdentity";
        /// <summary>
        /// IdentityColumn and SortColumn are the positions of Identity and Sort in Parameters, so
        /// those indexes must follow the list order.
        /// </summary>
        public const int IdentityColumn = 0;

        public const string Sort = "ArkSort";
        public const int SortColumn = 1;

        public static List<string> Parameters;

        static Dataset()
        {
            DataStorageName = "Copy Columns";
            RulesGuid = new Guid("99FA2CBA-027F-44A6-98E9-22C08FD38029");

            // The order here must match IdentityColumn (0) and SortColumn (1).
            Parameters = new List<string>()
            {
                Identity, Sort
            };
        }
    }

    /// <summary>
    /// Shared result flags built once in the static constructor, so every result that reports a
    /// condition reuses the same instance.
    /// </summary>
    public static class Flags
    {
        public static ResultFlag SourceNotFound;
        public static ResultFlag TargetNotFound;
        public static ResultFlag ReadOnly;
        public static ResultFlag EmptyOrTypeMismatch;
        public static ResultFlag SetFailed;
        public static ResultFlag MemberOfGroup;
        public static ResultFlag ValuesMismatch;
        public static ResultFlag NotNumber;
        public static ResultFlag EmptySourceValue;
        public static ResultFlag ConversionFailed;
        public static ResultFlag Empty;

        static Flags()
        {
            SourceNotFound = new ResultFlag(true, "Source parameter not found.");
            TargetNotFound = new ResultFlag(true, "Target parameter not found.");
            ReadOnly = new ResultFlag(true, "Target parameter is read-only.");
            EmptyOrTypeMismatch = new ResultFlag(true, "Can not get source value. Parameters are empty or types do not match.");
            SetFailed = new ResultFlag(true, "Could not set target value. Target is group?");
            MemberOfGroup = new ResultFlag(true, "Target is a member of a group.");
            ValuesMismatch = new ResultFlag(true, "Set value does not match.");
            NotNumber = new ResultFlag(true, "Some source values could not be converted to a number.");
            EmptySourceValue = new ResultFlag(true, "Source value is empty.");
            ConversionFailed = new ResultFlag(true, "Some source values could not be converted.");

            Empty = new ResultFlag(true, "");
        }
    }

    /// <summary>
    /// Interaction logic for CopyColumnsForm.xaml
    /// </summary>
    public partial class CopyColumnsForm : Window
    {
        public VM_CopyColumns VM_CopyColumns;

        #region CONSTRUCTORS
        public CopyColumnsForm()
        {
            InitializeComponent();
        }
        #endregion

        #region INITIALIZATION
        /// <summary>
        /// Edit and Delete are enabled only for an existing rule. The btnUse label always mirrors
        /// the current RunOnSave state.
        /// </summary>
        private void InitializeForm(Rule rule, Boolean isNew)
        {
            btnConfirm.Content = isNew ? "Add" : "Save";
            btnEditRule.IsEnabled = isNew ? false : true;
            btnDeleteRule.IsEnabled = isNew ? false : true;
            // The label names the action the next click performs, so it reads "Deactivate" while
            // run on save is on.
            btnUse.Content = VM_CopyColumns.RunOnSave ? "Deactivate" : "Activate";

            Title = String.Format("Copy Columns - {0}", VM_CopyColumns.Document.Title);
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// VM_CopyColumns must be assigned before this call, because the data context and the title
        /// (through Document) both come from it.
        /// </summary>
        public void SetupForm()
        {
            DataContext = VM_CopyColumns;
            VM_CopyColumns.ControlsManager.Window = this;

            InitializeForm(VM_CopyColumns.SelectedRule, false);
        }
        #endregion

        #region BUTTONS
        private void btnConfirm_Click(Object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Closing the window applies the checked rules. VerifyData only reports problems, so
        /// CopyData runs even when it has shown some.
        /// </summary>
        private void btnClose_Click(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.UpdateCollection();

            VM_CopyColumns.VerifyData();
            VM_CopyColumns.CopyData();

            Close();
        }

        private void btnUse_Click(Object sender, RoutedEventArgs e)
        {
            // The label is set here by hand because it is not bound to RunOnSave.
            VM_CopyColumns.RunOnSave = !VM_CopyColumns.RunOnSave;
            btnUse.Content = VM_CopyColumns.RunOnSave ? "Deactivate" : "Activate";
        }
        #endregion

        #region BUTTONS_RULES
        /// <summary>
        /// The editor is owned by this window. Only an OK result adds the rule, and Result stays
        /// Cancel for any other way of closing.
        /// </summary>
        private void btnNewRule_Click(Object sender, RoutedEventArgs e)
        {
            EditRuleForm form = new EditRuleForm();
            form.VM_EditRule = new VM_EditRule(new Rule());
            form.SetParentWindow(this);
            form.SetupForm();
            form.ShowDialog();

            if (form.Result == System.Windows.Forms.DialogResult.OK)
            {
                VM_CopyColumns.AddRule(form.VM_EditRule.SelectedRule);
                InitializeForm(VM_CopyColumns.SelectedRule, false);
            }
            else
                Activate();
        }

        private void btnEditRule_Click(Object sender, RoutedEventArgs e)
        {
            if (VM_CopyColumns.SelectedRule == null)
                return;

            EditRuleForm form = new EditRuleForm();
            form.VM_EditRule = new VM_EditRule(VM_CopyColumns.SelectedRule);
            form.SetParentWindow(this);
            form.SetupForm();
            form.ShowDialog();

            // The buttons are reset as for an existing rule whatever the dialog result was.
            InitializeForm(VM_CopyColumns.SelectedRule, false);
        }

        /// <summary>
        /// Removes every checked rule, not only the selected one.
        /// </summary>
        private void btnDeleteRule_Click(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.RemoveRules();
            InitializeForm(VM_CopyColumns.SelectedRule, false);
        }

        private void btnMoveUp_Click(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.MoveUpRule();
        }

        private void btnMoveDown_Click(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.MoveDownRule();
        }
        #endregion

        #region BUTTONS_FILES
        private void btnLoadFile_Click(Object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "XML (*.xml)|*.xml";
            // Opens in the folder of the project file. A project that has no path yet leaves the
            // folder to the dialog's default.
            dialog.InitialDirectory = String.IsNullOrEmpty(VM_CopyColumns.Document.PathName) ? String.Empty : Path.GetDirectoryName(VM_CopyColumns.Document.PathName);
            if (dialog.ShowDialog(this) != true)
                return;

            String path = dialog.FileName;

            // The loaded rules replace the current list rather than being merged into it.
            VM_CopyColumns.LoadFromXML(path);

            InitializeForm(VM_CopyColumns.SelectedRule, false);

            VM_CopyColumns.UpdateCollection();
        }

        private void btnSaveFile_Click(Object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "XML (*.xml)|*.xml";
            dialog.DefaultExt = ".xml";
            dialog.InitialDirectory = String.IsNullOrEmpty(VM_CopyColumns.Document.PathName) ? String.Empty : Path.GetDirectoryName(VM_CopyColumns.Document.PathName);
            if (dialog.ShowDialog(this) != true)
                return;

            String path = dialog.FileName;

            // Before exporting, checked rules are verified and applied, and CopyData also saves
            // the rules to the project.
            VM_CopyColumns.VerifyData();
            VM_CopyColumns.CopyData();
            VM_CopyColumns.SaveToXML(path);
        }
        #endregion

        #region CHECKBOXES
        /// <summary>
        /// The header checkbox sets the IsChecked state of all rules at once.
        /// </summary>
        private void cbAllChecked_Unchecked(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.CheckRules(false);
        }
        private void cbAllChecked_Checked(Object sender, RoutedEventArgs e)
        {
            VM_CopyColumns.CheckRules(true);
        }
        #endregion

        #region DATA_GRID
        private void OnRowClicked(Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            VM_CopyColumns.SelectedRule = (sender as System.Windows.Controls.DataGrid)?.SelectedItem as Rule;
        }

        /// <summary>
        /// Row mouse-up also sets the selection, so clicking a row that is already selected still
        /// updates SelectedRule. Any item that is not a Rule gives null.
        /// </summary>
        private void OnRowClicked(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            VM_CopyColumns.SelectedRule = (sender as System.Windows.Controls.DataGridRow)?.Item as Rule;
        }
        #endregion

        private void CopyColumns_Closing(object sender, CancelEventArgs e)
        {
        }
    }

    /// <summary>
    /// Interaction logic for EditRuleForm.xaml
    /// </summary>
    public partial class EditRuleForm : Window
    {
        /// <summary>
        /// Must be assigned before SetupForm, which reads it without a null check.
        /// </summary>
        public VM_EditRule VM_EditRule;
        /// <summary>
        /// Stays Cancel unless OK is clicked, so closing with Cancel or the window frame counts as
        /// cancelled.
        /// </summary>
        public System.Windows.Forms.DialogResult Result = System.Windows.Forms.DialogResult.Cancel;

        public EditRuleForm()
        {
            InitializeComponent();
        }

        public void SetupForm()
        {
            // Picks the rule whose RuleId equals the current selection in the stored data, or null
            // if none matches.
            VM_EditRule.SelectedRule = VM_EditRule.Collection.Rules.FirstOrDefault(x => Equals(x.RuleId, VM_EditRule.CopyColumnsData.Rules.GetSelection().RuleId));
            DataContext = VM_EditRule;
        }

        public void SetParentWindow(Window window)
        {
            Owner = window;
        }

        private void btnConfirm_Click(Object sender, RoutedEventArgs e)
        {
            // The view model accepts the edit before Result marks the dialog as confirmed.
            VM_EditRule.OnAccepted();

            Result = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnStorno_Click(Object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
