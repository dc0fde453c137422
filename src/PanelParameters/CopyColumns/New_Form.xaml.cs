using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RevitTools.PanelParameters.CopyColumns
{
    public partial class New_Form : Window
    {
        public DataGrid DataGrid;
        /// <summary>
        /// Stays false unless OK passes every check, so closing the window any other way leaves it
        /// false and CreateData null.
        /// </summary>
        public bool Create = false;

        //this is the return
        public SelectedData CreateData = null;
        //this string is used for user warning
        private string warning;

        public New_Form()
        {
            InitializeComponent();
            SetProperties();
        }

        private void SetProperties()
        {
            this.btnOK.Content = Localization.ButtonOK;
            this.lbl_vykaz.Content = Localization.FromViewSchedule_Label;
            this.lbl_KopirovatZ.Content = Localization.CopyFromParameter_Label;
            this.lbl_VlozitDo.Content = Localization.SaveToParameter_Label;

            this.Title = Localization.CopyColumns;
        }

        /// <summary>
        /// Only the first failed check is reported: each later check runs only while the warning is
        /// still empty, and empty grids win over missing selections.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.warning = null;

            //if no data are stored in dGrids
            if ((dGrid_Vykaz.ItemsSource.Cast<AllData>().Count() == 0)
                 || (dGrid_Kopirovat.ItemsSource.Cast<Para>().Count() == 0)
                 || (dGrid_Vlozit.ItemsSource.Cast<Para>().Count() == 0))
            {
                this.warning = Localization.WarningDialogMessage_ChooseAll;
            }

            //if no data are selected
            if ((dGrid_Vykaz.SelectedItem == null) && (string.IsNullOrEmpty(this.warning)))
            {
                // Uses the label text so the message names the grid as the user sees it.
                this.warning = Localization.WarningDialogMessage_Choose + lbl_vykaz.Content.ToString() + ".";
            }
            if ((dGrid_Kopirovat.SelectedItem == null) && (string.IsNullOrEmpty(this.warning)))
            {
                this.warning = Localization.WarningDialogMessage_Choose + lbl_KopirovatZ.Content.ToString() + ".";
            }
            if ((dGrid_Vlozit.SelectedItem == null) && (string.IsNullOrEmpty(this.warning)))
            {
                this.warning = Localization.WarningDialogMessage_Choose + lbl_VlozitDo.Content.ToString() + ".";
            }

            //error msg - no data selected
            if (!String.IsNullOrEmpty(this.warning))
            {
                System.Windows.Forms.MessageBox.Show(this.warning, Localization.WarningDialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                //copy data to temporary store object
                SelectedData TempData =new SelectedData();
                TempData.View = (AllData)this.dGrid_Vykaz.SelectedItem;
                TempData.FromPara = (Para)this.dGrid_Kopirovat.SelectedItem;
                TempData.ToPara = (Para)this.dGrid_Vlozit.SelectedItem;
                
                
                this.Create = true;
                this.CreateData = TempData;
                Close();
            }
            
        }

        internal void Start(List<AllData> Alldata)
        {
            // Keeps only schedules whose parameters are all numeric and have no name containing
            // "(", sorted by schedule name.
            ObservableCollection<AllData> viewDatas = new ObservableCollection<AllData>(Alldata.Where(f => !f.Parameters.Any(p => p.IsNumber == false)
                                                                                                     && !f.Parameters.Any(p => p.Name.Contains("(")))
                                                                                                     .OrderBy(f => f.ScheduleName));
            dGrid_Vykaz.ItemsSource = viewDatas;
            // With no schedule left, both parameter lists start empty instead of throwing.
            ObservableCollection<Para> FromParameterData = new ObservableCollection<Para>((viewDatas.FirstOrDefault()?.Parameters ?? Enumerable.Empty<Para>()).Where(f => !f.Name.Contains("(")).OrderBy(f => f.Name));
            dGrid_Kopirovat.ItemsSource = FromParameterData;
            ObservableCollection<Para> ToparData = new ObservableCollection<Para>((viewDatas.FirstOrDefault()?.Parameters ?? Enumerable.Empty<Para>()).Where(f => !f.BuiltIn));
            dGrid_Vlozit.ItemsSource = ToparData;

            //select the first line
            dGrid_Vykaz.SelectedIndex = 0;
            // Setting the schedule index first raises DGrid_Vykaz_SelectionChanged, which rebuilds
            // both parameter lists, so these indexes apply to the rebuilt lists.
            dGrid_Kopirovat.SelectedIndex = 0;
            dGrid_Vlozit.SelectedIndex = 0;
        }

        /// <summary>
        /// A null selection leaves the From and To lists as they were.
        /// </summary>
        private void DGrid_Vykaz_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AllData SelectedData = (AllData)this.dGrid_Vykaz.SelectedItem;
            if (SelectedData != null)
            {
                //update OnFrom list
                ObservableCollection<Para> FromParameterData = new ObservableCollection<Para>(SelectedData.Parameters.Where(f => !f.Name.Contains("(")).OrderBy(f => f.Name));
                dGrid_Kopirovat.ItemsSource = FromParameterData;

                //update OnTo list
                ObservableCollection<Para> ToparData = new ObservableCollection<Para>(SelectedData.Parameters.Where(f => !f.BuiltIn));
                dGrid_Vlozit.ItemsSource = ToparData;

                //select the first From and To since there is filter left and the selecetd may be out of items
                dGrid_Kopirovat.SelectedIndex = 0;
                dGrid_Vlozit.SelectedIndex = 0;
            }
        }

        private void DGrid_Kopirovat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            Para SelectedPara = (Para)this.dGrid_Kopirovat.SelectedItem;
            if (SelectedPara != null)
            {
                AllData SelectedData = (AllData)this.dGrid_Vykaz.SelectedItem;

                //update OnTo list
                ObservableCollection<Para> ToparData = new ObservableCollection<Para>(SelectedData.Parameters.Where(r => !r.BuiltIn && r.Name != SelectedPara.Name));
                dGrid_Vlozit.ItemsSource = ToparData;

                //select the first from To since the filter
                dGrid_Vlozit.SelectedIndex = 0;
            }
        }
    }
}
