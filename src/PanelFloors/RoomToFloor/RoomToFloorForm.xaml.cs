using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Microsoft.Win32;
using RevitTools.Common;
using RevitTools.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using TextBox = System.Windows.Controls.TextBox;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// Interakční logika pro RoomToFloorForm.xaml
    /// </summary>
    public partial class RoomToFloorForm : Window
    {
        public ObservableCollection<FloorFamily> floorfamily = new ObservableCollection<FloorFamily>();
        private ObservableCollection<Levels> levels = new ObservableCollection<Levels>();
        public ObservableCollection<ListOfAll> ListOfAll = new ObservableCollection<ListOfAll>();
        private List<string> liststringfloor = new List<string>();

        /// <summary>
        /// Holds the dialog outcome after '~': 0 cancel, 1 confirm, 2 pick from view. The command
        /// seeds it with "~3", so it must be set before any button is clicked.
        /// </summary>
        public string chyba;
        public string leveladd;

        public UIApplication uiApp;
        public UIDocument uiDoc;
        /// <summary>
        /// When true, Start narrows the list to the rooms currently selected in Revit.
        /// </summary>
        public bool continuel = false;

        public Document document;
        public View view;

        public RoomToFloorForm()
        {
            this.InitializeComponent();

            lstview_Alldata.ItemsSource = ListOfAll;
            combb_levelfilter.ItemsSource = levels;
            combb_levelfilter.SelectedIndex = 0;
        }

        /// <summary>
        /// uiApp must be set before each call. The active document, view and selection are read
        /// again every time the dialog is shown.
        /// </summary>
        public void Start()
        {
            // znovu získání proměnných. Revit neumožňuje referenci na proměnnou z předchozího dialogu
           
            Uri uri = new Uri(@"pack://application:,,,/RevitTools;component/Resources/ms-5-plus.ico");
            Icon = System.Windows.Media.Imaging.BitmapFrame.Create(uri);

            Autodesk.Revit.ApplicationServices.Application app = uiApp.Application;
            uiDoc = uiApp.ActiveUIDocument;
            document = uiDoc.Document;

            Autodesk.Revit.UI.Selection.Selection sel = uiDoc.Selection;
            ICollection<ElementId> selectedroomIds = uiDoc.Selection.GetElementIds();


            IList<Element> collector = new FilteredElementCollector(document)
                .WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Rooms))
                .ToElements();

            // If the active view cannot be read, the selection filter below is not applied.
            try
            {
                view = document.ActiveView;
            }
            catch
            {
                return;
            }

            // One row a placed room, offering every floor type by "FamilyName\Name".
            floorfamily.Clear();
            levels.Clear();
            ListOfAll.Clear();
            foreach (FloorType floorType in new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>())
            {
                floorfamily.Add(new FloorFamily { floorFamily = floorType, Name = floorType.FamilyName + "\\" + floorType.Name });
            }
            liststringfloor = floorfamily.Select(f => f.Name).ToList();
            foreach (Level level in new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation))
            {
                levels.Add(new Levels { level = level, Name = level.Name });
            }
            foreach (Room room in collector.OfType<Room>().Where(r => r.Location != null))
            {
                Level level = document.GetElement(room.LevelId) as Level;
                ListOfAll.Add(new ListOfAll { ID = room.Id.IntegerValue, Name = room.Name, Level = level, LevelName = level?.Name, FloorFamilyInside = liststringfloor, FloorType = liststringfloor.FirstOrDefault(), isVisible = true });
            }

            if (continuel)
            {
                
                // Filtering needs more than one selected element; a single selected room leaves
                // the full list.
                if (selectedroomIds.Count > 1)
                {
                    ObservableCollection<ListOfAll> ListOfAll1 = new ObservableCollection<ListOfAll>();
                    chb_OnlySelectedRooms.IsChecked = true;

                    foreach (ElementId oid in selectedroomIds)
                    {
                        foreach (ListOfAll f in ListOfAll)
                        {
                            // Selected ids that match no row are ignored.
                            if (Int32.Parse(oid.ToString()) == f.ID)
                            {
                                ListOfAll1.Add(f);
                            }
                        }
                    }
                    // Replaces the collection, so the command later reads only the filtered rows.
                    this.ListOfAll = ListOfAll1;
                    lstview_Alldata.ItemsSource = this.ListOfAll;
                }
            }
        }
    

    private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the part before '~' and replaces the code after it; the command reads the part
            // after the first '~'.
            chyba = chyba.Split('~')[0] + "~" + 0;
            Close();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            chyba = chyba.Split('~')[0] + "~" + 1;
            Close();
        }
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            chyba = chyba.Split('~')[0] + "~" + 2;
            Close();
        }

        /// <summary>
        /// A keystroke is kept only if the current text plus the new text parses as a double in the
        /// current culture. "-" is also accepted when the whole non-empty text is selected and gets
        /// replaced.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            TextBox currentTb = (sender as TextBox);

            if (DoubleCharChecker(currentTb.Text + e.Text) 
                || (e.Text == "-" && currentTb.SelectedText.Length == currentTb.Text.Length &&
                    currentTb.Text.Length != 0))
            { }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Overrides the PreviewKeyDown event to check for the CtrlKey or Space Key being pressed.
        /// Not sure how to deal with Key.ImeProcessed well,
        /// so just relying on the PreviewTextInput event for check defined above.
        /// </summary>
        /// <param name="e">The key event args</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Applies to every control in the window, not only the offset boxes. Blocking Ctrl
            // also stops Ctrl+V, so a paste cannot skip the numeric check.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) || e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Test if the supplied string will parse to a double.
        /// </summary>
        private bool DoubleCharChecker(string str)
        {
            return double.TryParse(str, out _);
        }

        /// <summary>
        /// Reaches the row's "Offset" box through its generated container and template; the row
        /// must be realized, or the container is null. Offsets are editable only on checked rows.
        /// </summary>
        private void ListCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            ListBoxItem typedListBoxItem = lstview_Alldata.ItemContainerGenerator.ContainerFromItem(checkBox.DataContext) as ListBoxItem;
            TextBox textOffset = FindName("Offset") as TextBox;
            ContentPresenter myContentPresenter = FindVisualChild<ContentPresenter>(typedListBoxItem);
            DataTemplate myDataTemplate = myContentPresenter.ContentTemplate;
            TextBox offset = myDataTemplate.FindName("Offset", myContentPresenter) as TextBox;

            offset.IsEnabled = true;
        }

        private void ListCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            ListBoxItem typedListBoxItem = lstview_Alldata.ItemContainerGenerator.ContainerFromItem(checkBox.DataContext) as ListBoxItem;
            TextBox textOffset = FindName("Offset") as TextBox;
            ContentPresenter myContentPresenter = FindVisualChild<ContentPresenter>(typedListBoxItem);
            DataTemplate myDataTemplate = myContentPresenter.ContentTemplate;
            TextBox offset = myDataTemplate.FindName("Offset", myContentPresenter) as TextBox;

            offset.IsEnabled = false;
        }

        private void ListCheckbox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            ListOfAll item = checkBox.DataContext as ListOfAll;
        }

        /// <summary>
        /// Copies this row's door flag to every row shown with the same floor type. Unchecking does
        /// not copy the flag.
        /// </summary>
        private void ListCheckboxDoor_Checked(object sender, RoutedEventArgs e)
        {

            CheckBox checkBox = sender as CheckBox;
            ListOfAll item = checkBox.DataContext as ListOfAll;
            IEnumerable listt = lstview_Alldata.ItemsSource;

            ObservableCollection<ListOfAll> ListOfAll1 = new ObservableCollection<ListOfAll>();
            foreach (ListOfAll row in listt)
            {
                if (row.FloorType == item.FloorType)
                {
                    row.IsCheckedDoors = item.IsCheckedDoors;
                }
            }

        }

        private void ListCheckboxDoor_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            ListOfAll item = checkBox.DataContext as ListOfAll;
        }

        /// <summary>
        /// After a type is chosen, marks all selected rows checked. Resetting ItemsSource to the
        /// full collection ends the "only selected" view.
        /// </summary>
        private void ComboBoxx_DropDownClosed(object sender, EventArgs e)
        {
            List<ListOfAll> itemsToChange = lstview_Alldata.SelectedItems.Cast<ListOfAll>().ToList();
            foreach (ListOfAll aaaaaaaa in itemsToChange)
            {
                aaaaaaaa.IsChecked = true;
            }
            lstview_Alldata.ItemsSource = ListOfAll;
            lstview_Alldata.Items.Refresh();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            List<ListOfAll> itemsToChange = lstview_Alldata.SelectedItems.Cast<ListOfAll>().ToList();
            foreach (ListOfAll aaaaaaaa in itemsToChange)
            {
                aaaaaaaa.IsChecked = true;
            }
            lstview_Alldata.ItemsSource = ListOfAll;
            lstview_Alldata.Items.Refresh();
        }

        private void txtb_namefilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            lstview_Alldata.ItemsSource = ListOfAll;
            lstview_Alldata.Items.Refresh();
        }

        private void combb_levelfilter_DropDownClosed(object sender, EventArgs e)
        {
            lstview_Alldata.ItemsSource = ListOfAll;
            lstview_Alldata.Items.Refresh();
        }

        /// <summary>
        /// Header checkbox sets every visible row to the opposite of the first row's state. Rows
        /// with isVisible false keep their state. An empty list throws at First.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            IList itemsToChange = lstview_Alldata.ItemsSource as IList;
            bool? vse = !((ListOfAll)lstview_Alldata.ItemsSource.OfType<ListOfAll>().Take(1).First()).IsChecked;
            if (vse == null) vse = true;
            foreach (ListOfAll aaaaaaaa in itemsToChange)
                if (aaaaaaaa.isVisible == true)
                    aaaaaaaa.IsChecked = (bool)vse;

            lstview_Alldata.ItemsSource = ListOfAll;
            lstview_Alldata.Items.Refresh();
        }

        /// <summary>
        /// The first element of the type below the given one in the visual tree, depth first.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void sortlist()
        {
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Shows only checked rows in a new collection; ListOfAll stays complete, so the command
        /// still sees every row.
        /// </summary>
        private void chb_OnlySelectedRooms_Checked(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ListOfAll> ListOfAll1 = new ObservableCollection<ListOfAll>();

            foreach (ListOfAll listOfAll in ListOfAll)
            {
                if (listOfAll.IsChecked == true) ListOfAll1.Add(listOfAll);
            }
            lstview_Alldata.ItemsSource = ListOfAll1;
        }

        private void chb_OnlySelectedRooms_Unchecked(object sender, RoutedEventArgs e)
        {
            lstview_Alldata.ItemsSource = ListOfAll;
        }
    }
}
