using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.CopyColumns
{
    /// <summary>
    /// Interaction logic for Setup_Form.xaml
    /// </summary>
    public partial class Setup_Form : Window
    {
        /// <summary>
        /// Alldata is the source list of rules, and selectedData is the grid's view, rebuilt from
        /// it by UpdateGrid.
        /// </summary>
        public List<AllData> Alldata;
        public ObservableCollection<SelectedData> selectedData;
        string error;
        string warning;
        private void SetProperties()
        {
            // All() is true for an empty list, so the empty list set up by the constructor always
            // binds the grid.
            if (Alldata.All(av => av.Check() == true))
            {
                dgList.ItemsSource = selectedData;
            }
            else
            {
                // This hides the form before the error dialog is shown.
                this.Close();
                TaskDialog task = new TaskDialog("Chyba v globální konfiguraci")
                {
                    TitleAutoPrefix = false,
                    AllowCancellation = false,
                    MainIcon = TaskDialogIcon.TaskDialogIconError,
                    MainContent = error,
                    CommonButtons = TaskDialogCommonButtons.Ok
                };
                task.Show();
            }
        }
        public void UpdateGrid()
        {
            selectedData?.Clear();
            // Walking Order from high to low and inserting each row at index 0 leaves the grid
            // sorted ascending by Order. For example, Orders 2, 0, 1 are visited as 2, 1, 0 and
            // end up as rows 0, 1, 2.
            foreach (AllData av in Alldata.OrderByDescending(av => av.Order))
            {
                selectedData.Insert(0, new SelectedData(av));
            }
        }
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            foreach (AllData av in Alldata)
            {
                av.SelectedIndex = -1;
            }
            this.Close();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Every rule's SelectedIndex is reset to -1 before validation, so a failed check
            // leaves all of them at -1, the same value Storno sets.
            foreach (AllData av in Alldata)
            {
                av.SelectedIndex = -1;
            }
            // At least one rule must have its first CheckMark flag set, and at least one must have
            // the second or third flag set, or the form stays open with a warning.
            if (Alldata.Any(av => av.CheckMark()[0] == true))
            {
                if (Alldata.Any(av => av.CheckMark()[1] == true) || Alldata.Any(av => av.CheckMark()[2] == true))
                {
                    foreach (AllData av in Alldata)
                    {
                        // When no row is selected, every rule gets index 0.
                        av.SelectedIndex = (dgList.SelectedIndex > -1) ? (dgList.SelectedIndex) : 0;
                    }
                    this.Close();
                }
                else
                {
                    warning = "Pole - Kopírovat z - musí být zaškrtnuto aspoň 1 pole. V opačném případě nelze provést zadanou operaci";
                }

            }
            else
            {
                warning = "Pole - Zvykazu - musí být zaškrtnuto aspoň 1 pole. V opačném případě nelze provést zadanou operaci";
            }

            if (warning != null)
            {
                TaskDialog task = new TaskDialog("Chyba")
                {
                    TitleAutoPrefix = false,
                    AllowCancellation = false,
                    MainIcon = TaskDialogIcon.TaskDialogIconError,
                    MainContent = warning,
                    CommonButtons = TaskDialogCommonButtons.Ok
                };
                task.Show();
                // The warning is cleared after being shown so that the next OK click is validated
                // from scratch.
                warning = null;
            }
        }
        public Setup_Form()
        {
            InitializeComponent();
            Alldata = new List<AllData>();
            selectedData = new ObservableCollection<SelectedData>();
            SetProperties();
        }

        private void Btn_New_Click(object sender, RoutedEventArgs e)
        {
            AllData TempData = new AllData(new SelectedData());
            if (Alldata.Count > 0)
            {
                // A new rule takes one more than the highest existing Order, so Orders 0 and 3
                // give 4. The first rule of an empty list gets 0.
                TempData.Order = 1 + Alldata.Max(f => f.Order);
            }
            else
            {
                TempData.Order = 0;
            }
            Alldata.Insert(0, TempData);
            UpdateGrid();
        }

        private void Btn_Change_Click(object sender, RoutedEventArgs e)
        {
            UpdateGrid();
        }

        private void Btn_Del_Click(object sender, RoutedEventArgs e)
        {
            if (dgList.SelectedIndex > -1)
            {
                // Grid rows are matched back to rules only through Order, so this relies on Order
                // values being unique.
                if (Alldata.Count(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order) > 0)
                {
                  var  TempData = new AllData(new SelectedData());
                   TempData = Alldata.FirstOrDefault(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order);
                    if (TempData != null)
                    {
                        // Every rule sharing the selected Order is removed, not just the first
                        // match.
                        Alldata.RemoveAll(f => f.Order == TempData.Order);
                    }
                    else
                    {
                        TaskDialog.Show("Chyba", "Položka nebyla nalezena.");
                    }
                }

                UpdateGrid();
            }
        }

        private void Btn_Up_Click(object sender, RoutedEventArgs e)
        {
            if (dgList.SelectedIndex > -1)
            {
                if (Alldata.Count(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order) > 0)
                {
                    var TempData = new AllData(new SelectedData());
                    TempData = Alldata.FirstOrDefault(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order);
                    if (TempData != null)
                    {
                        // The first rule cannot move up, and this returns before the grid is
                        // refreshed.
                        if (TempData == Alldata[0])
                        {
                            return;
                        }
                        // This swaps positions in Alldata and the Order values of the two rules.
                        int i = Alldata.IndexOf(TempData);
                        Alldata[i] = Alldata[i - 1];
                        Alldata[i - 1] = TempData;
                        var order = TempData.Order;
                        TempData.Order = Alldata[i].Order;
                        Alldata[i].Order = order;
                    }
                    else
                    {
                        TaskDialog.Show("Chyba", "Položka nebyla nalezena.");
                    }
                }
                UpdateGrid();
            }
        }

        private void Btn_Down_Click(object sender, RoutedEventArgs e)
        {
            if (dgList.SelectedIndex > -1)
            {
                if (Alldata.Count(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order) > 0)
                {
                    var TempData = new AllData(new SelectedData());
                    TempData = Alldata.FirstOrDefault(f => f.Order == ((SelectedData)(dgList.SelectedItem)).Order);
                    if (TempData != null)
                    {
                        // The last rule cannot move down, and this returns before the grid is
                        // refreshed.
                        if (TempData == Alldata[Alldata.Count - 1])
                        {
                            return;
                        }
                        int i = Alldata.IndexOf(TempData);
                        Alldata[i] = Alldata[i + 1];
                        Alldata[i + 1] = TempData;
                        var order = TempData.Order;
                        TempData.Order = Alldata[i].Order;
                        Alldata[i].Order = order;
                    }
                    else
                    {
                        TaskDialog.Show("Chyba", "Položka nebyla nalezena.");
                    }
                }
                UpdateGrid();
            }
        }

        private void Btn_SaveSettings_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.FileName = "Export konfigurace"; // Default file name
            dialog.DefaultExt = ".json"; // Default file extension
            dialog.Filter = "Json files (.json)|*.json"; // Filter files by extension

            // Show save file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                SaveSettingsFile(dialog.FileName);
            }
        }

        private void Btn_LoadSettings_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.FileName = ""; // Default file name
            dialog.DefaultExt = ".json"; // Default file extension
            dialog.Filter = "Json files (.json)|*.json"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Load settings
                LoadSettingsFile(dialog.FileName);
                UpdateGrid();
            }
        }

        /// <summary>
        /// Closing is cancelled and the window only hidden, so the same instance and its rules
        /// survive to be shown again. Every this.Close() in this class therefore only hides the
        /// form.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        public void LoadSettingsFile(string filePath)
        {
            List<AllData> LoadList;
            try
            {
                string jsonString = File.ReadAllText(filePath);
                LoadList = JsonConvert.DeserializeObject<List<AllData>>(jsonString);
            }
            catch (Exception ex) when (ex is JsonException || ex is IOException || ex is UnauthorizedAccessException)
            {
                LoadList = null;
            }
            // The current rules are replaced only when the file yields a list and every entry
            // passes Check(). Otherwise they are kept. An empty JSON array clears them.
            if (LoadList != null)
            {
                if (LoadList.All(av => av.Check() == true))
                {
                    // The list is refilled in place, so anything holding this Alldata reference
                    // sees the loaded rules.
                    Alldata.Clear();
                    foreach (AllData av in LoadList)
                    {
                        Alldata.Add(av);
                    }

                }
                else
                {
                    TaskDialog task = new TaskDialog("Chyba konfigurace")
                    {
                        TitleAutoPrefix = false,
                        AllowCancellation = false,
                        MainIcon = TaskDialogIcon.TaskDialogIconError,
                        MainContent = "Chyba v načtení konfigurace",
                        CommonButtons = TaskDialogCommonButtons.Ok
                    };
                    task.Show();
                }
            }
            else
            {
                TaskDialog task = new TaskDialog("Chyba konfigurace")
                {
                    TitleAutoPrefix = false,
                    AllowCancellation = false,
                    MainIcon = TaskDialogIcon.TaskDialogIconError,
                    MainContent = "Chyba v načtení konfigurace",
                    CommonButtons = TaskDialogCommonButtons.Ok
                };
                task.Show();
            }
        }
        /// <summary>
        /// Rules are written in their Alldata list order, each carrying its Order value.
        /// </summary>
        public void SaveSettingsFile(string filePath)
        {
            string jsonString = JsonConvert.SerializeObject(Alldata);
            File.WriteAllText(filePath, jsonString);
        }
    }
}
