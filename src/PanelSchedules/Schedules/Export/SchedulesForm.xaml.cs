using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public partial class SchedulesForm : Window
    {
        public VM_Schedules VM_Schedules;

        public SchedulesForm()
        {
            InitializeComponent();
        }

        public void SetupForm()
        {
            DataContext = VM_Schedules;
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            VM_Schedules.ExportSchedules();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Raised by the header check box, whose IsChecked is also bound to AllSchedulesChecked on
        /// the window's DataContext.
        /// </summary>
        private void cbAllChecked_Checked(object sender, RoutedEventArgs e)
        {
            VM_Schedules.AllSchedulesChecked = true;
            VM_Schedules.Collection.Schedules.ForEach(s => s.UpdateVisual());
        }

        private void cbAllChecked_Unchecked(object sender, RoutedEventArgs e)
        {
            VM_Schedules.AllSchedulesChecked = false;
            VM_Schedules.Collection.Schedules.ForEach(s => s.UpdateVisual());
        }

        private void OnRowClicked(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Second OnRowClicked overload: the other handles the grid's SelectionChanged, this one
        /// each row's PreviewMouseLeftButtonUp set in the row style.
        /// </summary>
        private void OnRowClicked(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        private void SchedulesWindow_Closing(object sender, CancelEventArgs e)
        {
        }
    }
}
