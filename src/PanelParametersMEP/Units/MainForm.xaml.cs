using System;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParametersMEP.Units
{
    public partial class MainForm : Window
    {
        /// <summary>
        /// Created in SetupForm and also stored in Service.VM_Jednotky. This form, SettingsForm and
        /// RunMainProcess therefore share one instance.
        /// </summary>
        public VM_Jednotky VM_Jednotky;

        #region Constructor
        public MainForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Setup
        /// <summary>
        /// Must run after construction and before the window is shown. Service.InitializeVariables
        /// calls it before ShowDialog.
        /// </summary>
        public void Init()
        {
            SetupForm();
            SetLocalization();
        }
        private void SetupForm()
        {
            Icon = SmallClasses.GetBitmapFromResources("CalcIcon.ico");
            
            VM_Jednotky = new VM_Jednotky();
            SmallClasses.SetVM_Jednotky(VM_Jednotky);
            // Only the tab control gets this DataContext, so only tab bindings resolve against
            // VM_Jednotky.
            MainForm_TabControl.DataContext = VM_Jednotky;

            Button_CheckAll.Click += CheckAll_Click;
            Button_UnCheckAll.Click += UnCheckAll_Click;
            Button_LoadSettings.Click += LoadSettings_Click;
            Button_SaveSettings.Click += SaveSettings_Click;
            Button_ParameterSettings.Click += ParameterSettings_Click;
            Button_Confirm.Click += Confirm_Click;
            Button_Cancel.Click += Cancel_Click;
        }
        private void SetLocalization()
        {
            Title = Localization.ToolTitle;
            Button_CheckAll.Content = Localization.Button_CheckAll;
            Button_UnCheckAll.Content = Localization.Button_UnCheckAll;
            Button_LoadSettings.ToolTip = Localization.Button_LoadSettings_Description;
            Button_SaveSettings.ToolTip = Localization.Button_SaveSettings_Description;
            Button_ParameterSettings.Content = Localization.Button_ParameterSettings;
            Button_Confirm.Content = Localization.ButtonOK;
            Button_Cancel.Content = Localization.ButtonCancel;
        }
        private void SetIsCheckedStateForCategoryItemInfo(TabControlData tabControlData, bool value)
        {
            var tabControlDataCategoryItemInfos = tabControlData.CategoryItemInfos;
            if (tabControlDataCategoryItemInfos.Count == 0)
                return;
            else
            {
                switch (tabControlData.TabItemName)
                {
                    case "Curves":
                        {
                            break;
                        }
                    case "Fitting":
                        {
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        #endregion

        #region Events
        private void CheckAll_Click(object sender, EventArgs e)
        {
            // The tabs are the view model's TabControlData, so the selected item is one of them.
            var selectedItem = MainForm_TabControl.SelectedItem as TabControlData;
            if (selectedItem == null)
                return;

            TabControlData tabControlData
                = VM_Jednotky.TabControlData.Find(x => x.TabItemName == selectedItem.TabItemName);
            foreach(var item in tabControlData.CategoryItemInfos)
            {
                item.IsChecked = true;
            }
        }
        private void UnCheckAll_Click(object sender, EventArgs e)
        {
            var selectedItem = MainForm_TabControl.SelectedItem as TabControlData;
            if (selectedItem == null)
                return;

            TabControlData tabControlData
                = VM_Jednotky.TabControlData.Find(x => x.TabItemName == selectedItem.TabItemName);
            foreach (var item in tabControlData.CategoryItemInfos)
            {
                item.IsChecked = false;
            }
        }
        private void LoadSettings_Click(object sender, EventArgs e)
        {
            // Ticks the rows as the settings file saved them; see LoadSettingsFile.
            SmallClasses.LoadSettingsFile(Service.SettingsFilePath);
        }
        private void SaveSettings_Click(object sender, EventArgs e)
        {
            SmallClasses.SaveSettingsFile(Service.SettingsFilePath);
        }
        private void ParameterSettings_Click(object sender, EventArgs e)
        {
            // Opens a modeless window that shares this form's VM_Jednotky instance.
            new SettingsForm() { VM_Jednotky = VM_Jednotky }.Show();
        }
        private void Confirm_Click(object sender, EventArgs e)
        {
            // Order: save, then process, then close. RunMainProcess runs while this modal dialog
            // is still open. If the selection is empty, it shows a message and the window still
            // closes.
            SmallClasses.SaveSettingsFile(Service.SettingsFilePath);
            Service.RunMainProcess();
            this.Close();
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
