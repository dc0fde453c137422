using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Data;
using Clipboard = System.Windows.Clipboard;
using System.Diagnostics;
using Application = Autodesk.Revit.ApplicationServices.Application;
using ParameterType = Autodesk.Revit.DB.ParameterType;
using System.ServiceModel.Configuration;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// Interaction logic for EditFamilyParameters_Form.xaml
    /// </summary>
    public partial class EditFamilyParameters_Form : Window
    {
        public static Application application;
        public ObservableCollection<FamilyParam> familyParameters = new ObservableCollection<FamilyParam>();
        public static List<FamilyParam> AllFamilyParameters;
        private string shareFilePath = string.Empty;
        public static ObservableCollection<FamilyDocument> familyDocuments;
        private bool disableEventsTypeInstance = false;
        public static string saveFolder = string.Empty;

        #region Constructor

        public EditFamilyParameters_Form()
        {
            InitializeComponent();
            // Setting Text raises TextChanged, which writes the same value back.
            txtSaveFolder.Text = saveFolder;
        }

        #endregion

        #region Override Inharited Methods

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #endregion

        #region Private Methods
        private bool openFamily(string fileName)
        {
            // Nothing happens until the static application is assigned.
            if (application != null)
            {
                Document doc = null;
                try
                {
                    doc = application.OpenDocumentFile(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                if (doc == null)
                    MessageBox.Show("Failed to open document");
                else
                {
                    // With nothing queued, the file is opened but not changed or saved.
                    if (AllFamilyParameters.Count > 0)
                    {
                        var famManager = doc.FamilyManager;
                        Transaction trans = new Transaction(doc);
                        TransactionGroup group = new TransactionGroup(doc);
                        try
                        {
                        group.Start("Add Parameters");
                        trans.Start("Paramter(s) Added!");
                        foreach (FamilyParam fp in AllFamilyParameters)
                        {
                            // Parameters whose name already exists in the family are left alone,
                            // so running this again on the same file adds nothing twice.
                            if (!famManager.Parameters.Contains(famManager.get_Parameter(fp.DefParameter.Name)))
                            {
                                ExternalDefinition sharedDefinition = null;
                                if (!string.IsNullOrEmpty(fp.ShareSourceFile))
                                {
                                    // This changes the application's shared parameter file
                                    // setting, which stays pointed at the last source file after
                                    // the loop.
                                    application.SharedParametersFilename = fp.ShareSourceFile;
                                    foreach (DefinitionGroup group1 in application.OpenSharedParameterFile().Groups)
                                    {
                                        foreach (ExternalDefinition definition in group1.Definitions)
                                        {
                                            if (definition.Name == fp.DefParameter.Name)
                                            {
                                                fp.IfcGUID = definition.GUID;
                                                sharedDefinition = definition;
                                                // This break leaves only the inner definitions loop;
                                                // later groups are still scanned, so a match in a
                                                // later group overwrites IfcGUID.
                                                break;
                                            }
                                        }
                                    }
                                }

                                // The as cast yields null unless DefParameter is an
                                // ExternalDefinition taken from a shared parameter file.
                                ExternalDefinition externalDefinition = (fp.DefParameter as ExternalDefinition) ?? sharedDefinition;
                                var parameter = externalDefinition != null
                                    ? famManager.AddParameter(externalDefinition, (BuiltInParameterGroup)fp.BuiltInParameterGroup, fp.Instance)
                                    : famManager.AddParameter(fp.DefParameter.Name, (BuiltInParameterGroup)fp.BuiltInParameterGroup, fp.DefParameter.ParameterType, fp.Instance);
                                if (string.IsNullOrEmpty(fp.ParameterValue) == false && string.IsNullOrWhiteSpace(fp.ParameterValue) == false)
                                {
                                    switch (parameter.StorageType)
                                    {
                                        case StorageType.Double:
                                            // Parsing uses the current culture, so "2.5" fails
                                            // where the decimal separator is a comma; values that
                                            // fail to parse are skipped and the parameter keeps
                                            // its default.
                                            if (double.TryParse(fp.ParameterValue, out double dValue))
                                                famManager.Set(parameter, dValue);
                                            break;
                                        case StorageType.Integer:
                                            if (int.TryParse(fp.ParameterValue, out int iValue))
                                            {
                                                // Yes/No values map "1" to 1 and any other integer
                                                // to 0, so "2" becomes 0.
                                                if (parameter.Definition.ParameterType == ParameterType.YesNo)
                                                    famManager.Set(parameter, iValue == 1 ? 1 : 0);
                                                else
                                                    famManager.Set(parameter, iValue);
                                            }
                                            break;
                                        default:
                                            // All other storage types receive the raw text.
                                            famManager.Set(parameter, fp.ParameterValue);
                                            break;
                                    }
                                }

                                // Regeneration runs after each added parameter; a failure here is
                                // ignored and the loop goes on.
                                try
                                {
                                    doc.Regenerate();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        trans.Commit();

                        SaveAsOptions options = new SaveAsOptions
                        {
                            MaximumBackups = 0,
                            OverwriteExistingFile = true
                        };
                        // The family is saved into the chosen save folder, or over its own file when
                        // none is chosen; no backup copies are kept.
                        doc.SaveAs(string.IsNullOrWhiteSpace(saveFolder) ? doc.PathName : Path.Combine(saveFolder, Path.GetFileName(doc.PathName)), options);
                        // Assimilate merges the group into one undo step.
                        group.Assimilate();
                        }
                        catch (Exception ex)
                        {
                            if (trans.GetStatus() == TransactionStatus.Started)
                                trans.RollBack();
                            if (group.GetStatus() == TransactionStatus.Started)
                                group.RollBack();
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            trans.Dispose();
                            group.Dispose();
                        }
                    }
                    doc.Close(false);
                }
            }
            return true;
        }

        public void fillDataGrid()
        {
            if (familyDocuments.Count == 0)
                return;

            // Only the first document's parameters are read, whatever documents follow.
            FamilyDocument fd = new FamilyDocument(new FileInfo(familyDocuments[0].OriginalPath));
            fd.FamilyManager.GetParameters().ToList().ForEach(y =>
            {
                FamilyParam fp = new FamilyParam(fd, y);
                // Rows are de-duplicated by definition name, so the first parameter seen with a
                // name wins.
                if (familyParameters.All(x => x.DefParameter.Name != y.Definition.Name))
                    familyParameters.Add(fp);
            });

            // This builds a new collection sorted by group, so ItemsSource is reassigned;
            // references to the old collection no longer track the grid.
            familyParameters = new ObservableCollection<FamilyParam>(familyParameters.OrderBy(x => x.BuiltInParameterGroup));
            dgParameters.ItemsSource = familyParameters;
            dgParameters.Focus();
            DataGridRow firstRow = dgParameters.ItemContainerGenerator.ContainerFromIndex(0) as DataGridRow;
            // The row container can be null while rows are not generated yet, hence the null
            // check.
            firstRow?.Focus();
            dgParameters.Items.Refresh();
        }

        #endregion

        #region Events

        private void btnReplaceParameter_Click(object sender, RoutedEventArgs e)
        {
            // With no row ticked, every row is queued. Entries are appended to the static list
            // without clearing it.
            var p = familyParameters.Where(x => x.IsSelected == true);
            if (!p.Any())
                familyParameters.ToList().ForEach(x => AllFamilyParameters.Add(x));
            else
                p.ToList().ForEach(x => AllFamilyParameters.Add(x));

            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSelectSharedParamFile_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Filter = @"(*.txt)|*.txt";
                // The dialog starts at the folder of the last pick, else at the folder of the
                // application's current shared parameter file if that file exists.
                if (!string.IsNullOrWhiteSpace(shareFilePath))
                    dialog.InitialDirectory = Path.GetDirectoryName(shareFilePath);
                else if (application != null && File.Exists(application.SharedParametersFilename))
                    dialog.InitialDirectory = Path.GetDirectoryName(application.SharedParametersFilename);

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The path is kept even if the file is missing; only the label depends on its
                    // existing.
                    shareFilePath = dialog.FileName;
                    if (File.Exists(shareFilePath))
                        lblSharedFilePath.Content = shareFilePath;
                }
            }
        }

        private void btnReplaceParamSelected_Click(object sender, RoutedEventArgs e)
        {
            // With no row ticked, nothing is queued but the window still closes.
            var p = familyParameters.Where(x => x.IsSelected == true);
            p.ToList().ForEach(x => AllFamilyParameters.Add(x));
            Close();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // This uses the grid's row selection, not the Select column. The copy is taken before
            // removal so the selection can change while rows are removed.
            foreach (FamilyParam param in dgParameters.SelectedItems.Cast<FamilyParam>().ToList())
                if (familyParameters.Contains(param))
                    familyParameters.Remove(param);
        }

        private void btnOpenFamily_Click(object sender, RoutedEventArgs e)
        {
            if (familyDocuments == null || familyDocuments.Count == 0)
                return;

            // Every .rfa file returned for the first document's path is opened and written in
            // turn.
            List<MyFileInfo> myDirInfos = MyFileInfo.GetFiles(familyDocuments[0].OriginalPath, "*.rfa");
            if (myDirInfos.Count > 0)
            {
                for (int i = 0; i < myDirInfos.Count; i++)
                    openFamily(myDirInfos[i].FullName);
            }
        }

        private void btnOpenFamilyFolder_Click(object sender, RoutedEventArgs e)
        {
            if (!familyDocuments.Any())
                return;

            Debug.WriteLine($"FAMILIES COUNT: {familyDocuments.Count}");
            foreach (var doc in familyDocuments)
            {
                // One shell window opens per document, so a folder holding several documents opens
                // several times.
                var familyPath = Path.GetDirectoryName(doc.OriginalPath);
                if (!Directory.Exists(familyPath))
                {
                    continue;
                }

                var gg = Process.Start(new ProcessStartInfo
                {
                    FileName = familyPath,
                    UseShellExecute = true,
                    Verb = "open"
                });
            }
        }

        private void cbInstance_Unchecked(object sender, RoutedEventArgs e)
        {
            // While the flag is set, check changes made in code do not feed back into the
            // parameters.
            if (disableEventsTypeInstance)
                return;

            List<FamilyParam> parameters = new List<FamilyParam>();
            var checkbox = (sender as CheckBox);
            if (dgParameters.SelectedItems.Count > 0)
            {
                foreach (var param in dgParameters.SelectedItems)
                    parameters.Add((param as FamilyParam));
            }
            else
            {
                if (checkbox != null)
                {
                    if (DataGridRow.GetRowContainingElement(checkbox).DataContext is FamilyParam familyParam)
                        parameters.Add(familyParam);
                }
            }

            if (parameters.Count > 0)
            {
                foreach (var param in parameters)
                {
                    var index = familyParameters.IndexOf(param);
                    // Unchecking clears Instance on each selected row.
                    familyParameters[index].Instance = false;
                }
            }
        }

        private void cbInstance_Checked(object sender, RoutedEventArgs e)
        {
            if (disableEventsTypeInstance)
                return;

            List<FamilyParam> parameters = new List<FamilyParam>();
            var checkbox = (sender as CheckBox);
            if (dgParameters.SelectedItems.Count > 0)
            {
                foreach (var param in dgParameters.SelectedItems)
                    parameters.Add((param as FamilyParam));
            }
            else
            {
                if (checkbox != null)
                {
                    if (DataGridRow.GetRowContainingElement(checkbox).DataContext is FamilyParam familyParam)
                        parameters.Add(familyParam);
                }
            }

            if (parameters.Count > 0)
            {
                foreach (var param in parameters)
                {
                    var index = familyParameters.IndexOf(param);
                    familyParameters[index].Instance = true;
                }
            }
        }

        private void cbType_Unchecked(object sender, RoutedEventArgs e)
        {
            if (disableEventsTypeInstance)
                return;

            List<FamilyParam> parameters = new List<FamilyParam>();
            var checkbox = (sender as CheckBox);
            if (dgParameters.SelectedItems.Count > 0)
            {
                foreach (var param in dgParameters.SelectedItems)
                    parameters.Add((param as FamilyParam));
            }
            else
            {
                if (checkbox != null)
                {
                    if (DataGridRow.GetRowContainingElement(checkbox).DataContext is FamilyParam familyParam)
                        parameters.Add(familyParam);
                }
            }


            if (parameters.Count > 0)
            {
                foreach (var param in parameters)
                {
                    var index = familyParameters.IndexOf(param);
                    // Clearing Type makes the parameter an instance parameter. The Type box has no
                    // binding, so what it shows is independent of Instance.
                    familyParameters[index].Instance = true;
                }
            }
        }

        private void cbType_Checked(object sender, RoutedEventArgs e)
        {
            if (disableEventsTypeInstance)
                return;

            List<FamilyParam> parameters = new List<FamilyParam>();
            var checkbox = (sender as CheckBox);
            if (dgParameters.SelectedItems.Count > 0)
            {
                foreach (var param in dgParameters.SelectedItems)
                    parameters.Add((param as FamilyParam));
            }
            else
            {
                if (checkbox != null)
                {
                    if (DataGridRow.GetRowContainingElement(checkbox).DataContext is FamilyParam familyParam)
                        parameters.Add(familyParam);
                }
            }


            if (parameters.Count > 0)
            {
                foreach (var param in parameters)
                {
                    var index = familyParameters.IndexOf(param);
                    // Ticking Type makes the parameter a type parameter.
                    familyParameters[index].Instance = false;
                }
            }
        }

        private void btnSelectSavePath_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (!string.IsNullOrWhiteSpace(saveFolder))
                    folderBrowserDialog.SelectedPath = saveFolder;

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    saveFolder = folderBrowserDialog.SelectedPath;
                    if (Directory.Exists(saveFolder))
                        txtSaveFolder.Text = saveFolder;
                }
            }
        }

        private void btnAddParameter_Click(object sender, RoutedEventArgs e)
        {
            EditFamilyParametersAdd editForm = new EditFamilyParametersAdd();
            if (editForm.ShowDialog() == true)
            {
                // Union drops duplicates by FamilyParam equality, not by name, and this list is
                // sorted by name while fillDataGrid sorts by group.
                familyParameters = new ObservableCollection<FamilyParam>(from f in familyParameters.Union(EditFamilyParametersAdd.NewFamilyParams)
                                                                         let x = f.DefParameter.Name
                                                                         orderby x
                                                                         select f);

                dgParameters.ItemsSource = familyParameters;
                dgParameters.Items.Refresh();
            }
        }

        private void cbGroupByName_Checked(object sender, RoutedEventArgs e)
        {
            // Name and ID grouping exclude each other: checking one clears the other.
            cbGroupByID.ToolTip = cbGroupByNameBuilt.ToolTip;
            cbGroupByID.IsChecked = false;
        }

        private void cbGroupByID_Checked(object sender, RoutedEventArgs e)
        {
            cbGroupByName.ToolTip = cbGroupByNameBuilt.ToolTip;
            cbGroupByName.IsChecked = false;
        }

        private void txtSaveFolder_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing also changes the static save folder, so it outlives this window and the
            // constructor restores it.
            saveFolder = txtSaveFolder.Text;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            // Index 1 clears every parameter and document; any other choice removes only the
            // document named in the combo box.
            if (cmbClear.SelectedIndex == 1)
            {
                familyParameters.Clear();
                dgParameters.ItemsSource = null;
                familyDocuments.Clear();
            }
            else
            {
                for (int i = 0; i < familyDocuments.Count; i++)
                {
                    ComboBoxItem cmbItem = (ComboBoxItem)cmbClear.SelectedItem;
                    if (familyDocuments[i].Name == cmbItem.Content.ToString())
                        familyDocuments.RemoveAt(i);
                }

                familyParameters.Clear();
                if (familyDocuments.Any())
                {
                    // Each call reads only the first document, and de-duplication by name keeps
                    // rows from repeating.
                    foreach (var famDoc in familyDocuments)
                        fillDataGrid();
                }
            }
        }

        private void btnClearSelectedDocument_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < familyDocuments.Count; i++)
            {
                ComboBoxItem cmbItem = (ComboBoxItem)cmbClear.SelectedItem;
                if (familyDocuments[i].Name == cmbItem.Content.ToString())
                    familyDocuments.RemoveAt(i);
            }

            familyParameters.Clear();
            if (familyDocuments.Any())
            {
                foreach (var famDoc in familyDocuments)
                    fillDataGrid();
            }
        }

        private void dgParameters_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Edits are cancelled by header text, so a renamed header in the XAML must be renamed
            // here too.
            if (e.Column.Header as string == "IsShared")
                e.Cancel = true;

            if (e.Column.Header as string == "Formula")
                e.Cancel = true;

            if (e.Column.Header as string == "Culture")
                e.Cancel = true;
        }

        private void dgParameters_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // This moves focus into the cell when the focused element's first visual child is
                // a cell. GetChild throws when the source has no children, so errors are only
                // logged.
                if (VisualTreeHelper.GetChild(e.OriginalSource as DependencyObject, 0) is DataGridCell cell)
                {
                    if (!cell.IsEditing)
                        cell.Focus();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// This is a depth-first search that returns the first match in visual order, including
        /// types derived from T.
        /// </summary>
        private T GetFirstChildByType<T>(DependencyObject prop) where T : DependencyObject
        {
            if (prop == null)
                return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(prop); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(prop, i);
                if (child == null)
                    continue;

                if (child is T)
                    return (T)child;
                else
                {
                    T descendant = GetFirstChildByType<T>(child);
                    if (descendant != null)
                        return descendant;
                }
            }
            return null;
        }

        private List<T> GetChildsByType<T>(DependencyObject prop) where T : DependencyObject
        {
            if (prop == null)
                return new List<T>();

            List<T> visuals = new List<T> { };
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(prop); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(prop, i);
                if (child == null)
                    continue;

                // Only exact type matches count, unlike GetFirstChildByType, and the search does
                // not descend into a matched element.
                if (typeof(T) == child.GetType())
                    visuals.Add((T)child);
                else
                    visuals = visuals.Concat(GetChildsByType<T>(child)).ToList();
            }
            return visuals;
        }

        #endregion
    }
}
