using Autodesk.Revit.DB;
using Ixsato.Licence.Common;
using RevitTools.PanelSchedules.Properties;
using RevitTools.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelSchedules.ExportSchedules
{
    public partial class CopySchedulesForm : Window
    {
        public ObservableCollection<SchedulesView> ScheduleViews { get; private set; }
        public Document Document { get; private set; }
        public CopySchedulesForm(Document document, ObservableCollection<SchedulesView> views)
        {
            InitializeComponent();
            Document = document;
            ScheduleViews = views;
            // The XAML binds the list's ItemsSource to this DataContext, so the list shows this
            // collection.
            DataContext = views;
        }

        public void initForm()
        {
            listBoxSchedules.ItemsSource = ScheduleViews;
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            string NoImport = Settings.Default.NoImport;

            string exportType = "";

            // The cast assumes IsChecked is never null. Unticked sends "SCHEDULES", ticked sends
            // "PARTS".
            exportType = (bool)!cbExportSingleFiles.IsChecked ? "SCHEDULES" : "PARTS";

            string targetFolder = Utils.GetPathByDialog(Utils.GetRevitRvtPath(Document), exportType, true);
            // The separator is appended to whatever the dialog returns.
            targetFolder += "\\";

            List<ViewSchedule> SelectedSchedules = new List<ViewSchedule>();
            // The selection keeps the list's order. If nothing is ticked, an empty list is still
            // passed on.
            foreach (var listBoxItem in listBoxSchedules.Items)
            {
                if (((SchedulesView)listBoxItem).IsChecked)
                {
                    SelectedSchedules.Add(((SchedulesView)listBoxItem).ViewSchedule);
                }
            }

            // A NoImport setting that is missing or not a boolean counts as false.
            new SchedulesExport().CopySchedules(Document, targetFolder, bool.TryParse(NoImport, out bool noImport) && noImport, SelectedSchedules, (bool)cbExportSingleFiles.IsChecked);
        }

        public CategorySet GetCategorySet(ElementId catID)
        {
            CategorySet catSet = new CategorySet();
            Category cat = Category.GetCategory(Document, catID);
            catSet.Insert(cat);
            return catSet;
        }


        /// <summary>
        /// Returns the first parameter with a matching Id, or null if none matches.
        /// </summary>
        public static Parameter GetParameter(Element el, ElementId paramID)
        {
            foreach (Parameter para in el.Parameters)
            {
                if (para.Id == paramID)
                    return para;
            }
            return null;
        }

        private void cbCheckAll_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var listBoxItem in listBoxSchedules.Items)
            {
                ((SchedulesView)listBoxItem).IsChecked = true;
            }
        }

        private void cbCheckAll_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (var listBoxItem in listBoxSchedules.Items.Cast<SchedulesView>())
            {
                listBoxItem.IsChecked = false;
            }
        }
    }
}
