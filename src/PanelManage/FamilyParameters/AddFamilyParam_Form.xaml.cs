using System;
using Autodesk.Revit.DB;
using System.Windows;
using Autodesk.Revit.ApplicationServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Linq;
using System.IO;
using System.Windows.Threading;
using ComponentManager = Autodesk.Windows.ComponentManager;
using System.Windows.Input;
using Application = Autodesk.Revit.ApplicationServices.Application;
using MessageBox = System.Windows.MessageBox;
using Cursor = System.Windows.Input.Cursor;
using DataGrid = System.Windows.Controls.DataGrid;
using RevitTools.PanelManage;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace RevitTools.PanelManage.FamilyParameters
{
  public partial class AddFamilyParam_Form : System.Windows.Window
  {

    ObservableCollection<ParamsForReplace> definitions;
    public string shareFilePath;
    DefinitionFile definitionFile;

    /// <summary>
    /// fillList runs only when a file was chosen and could be opened as a shared parameter file.
    /// </summary>
    public AddFamilyParam_Form()
    {
      InitializeComponent();
      // Without a file the list stays unbound and the command does not show the window.
      if (selectShareFile() && openSharedParameterFile())
        fillList();


    }

    public bool selectShareFile()
    {


      Microsoft.Win32.OpenFileDialog FD = new Microsoft.Win32.OpenFileDialog
      {
        Filter = "Files (*.txt)|*.txt",
        InitialDirectory = RevitTools.General.Locations.dataFolderPath
      };
      bool? dr = FD.ShowDialog();
      if (dr == false) return false;

      string path = FD.FileName;
      shareFilePath = path;
      return true;
    }


    // Open the txt file to read the patterns
    public bool openSharedParameterFile()
    {
      // This sets the application-wide shared parameter file. Later OpenSharedParameterFile calls,
      // including those made while replacing, read this file.
      MyApplication.GetPlugin().Application.SharedParametersFilename = shareFilePath;
      definitionFile = MyApplication.GetPlugin().Application.OpenSharedParameterFile();


      if (definitionFile == null)
      {
        TaskDialog.Show("Revit Error", "No Definition Group File.");
        return false;
      }
      // The log path is concatenated, so workingDirectory must end with a separator.
      TextWriterTraceListener myWriter = new TextWriterTraceListener(RevitTools.General.Locations.workingDirectory + "Log_FamilyParameters_AddFamilyParam_Form_file_path.txt");

      myWriter.WriteLine($@"{DateTime.Now}" + " " + old_AddInFunctions.getUserName() + " " + "Autodesk Shared Parameters File-Name: " + definitionFile.Filename);
      myWriter.Close();
      return true;
    }



    public void fillList()
    {
      // The grid is bound only after every group has been read. An exception anywhere shows the
      // message and leaves the grid without items.
      definitions = new ObservableCollection<ParamsForReplace>();
      try
      {
        foreach (DefinitionGroup g in definitionFile.Groups)
        {
          foreach (ExternalDefinition df in g.Definitions)
          {
            ParamsForReplace myParamsForReplace = default(ParamsForReplace);
            myParamsForReplace = new ParamsForReplace();


            myParamsForReplace.Parameter.ParameterGroup = df.ParameterGroup;

            // A definition whose name equals a BuiltInParameter enum name takes that parameter's
            // group from NamePGroup, where the family holds it. Otherwise ParameterGroup keeps the
            // definition's group.
            foreach (string param in Enum.GetNames(typeof(BuiltInParameter)))
            {
              Debug.Print(param);
              Debug.Print(df.Name);

              if (param.Equals(df.Name))
              {
                BuiltInParameter paramBuiltInParam;
                Enum.TryParse(param, out paramBuiltInParam);
                if (RevitParameter.NamePGroup.TryGetValue(paramBuiltInParam, out BuiltInParameterGroup p))
                myParamsForReplace.Parameter.ParameterGroup = p;
              }
              Debug.Print(myParamsForReplace.Parameter.ParameterGroup.ToString());

            }
            myParamsForReplace.Parameter.Name = df.Name;
            myParamsForReplace.Parameter.UserModifiable = df.UserModifiable;
            myParamsForReplace.Parameter.Visible = df.Visible;

            myParamsForReplace.Parameter.SharedParameterOwnerGroup = df.OwnerGroup.Name;
            myParamsForReplace.Parameter.SharedParameterGUID = df.GUID;
            //fill instance
            myParamsForReplace.Instance.Group = myParamsForReplace.Parameter.ParameterGroup;
            myParamsForReplace.Instance.Name = df.Name;
            myParamsForReplace.Instance.UserModifiable = df.UserModifiable;
            myParamsForReplace.Instance.Visible = df.Visible;
            myParamsForReplace.Instance.IsInstance = true;
            myParamsForReplace.Instance.ParameterValue = "";
            myParamsForReplace.Instance.SharedParameterOwnerGroup = df.OwnerGroup.Name;
            myParamsForReplace.Instance.SharedParameterGUID = df.GUID;
            //fill type
            myParamsForReplace.Type.Group = myParamsForReplace.Parameter.ParameterGroup;
            myParamsForReplace.Type.Name = df.Name;
            myParamsForReplace.Type.UserModifiable = df.UserModifiable;
            myParamsForReplace.Type.Visible = df.Visible;
            myParamsForReplace.Type.IsInstance = false;
            myParamsForReplace.Type.ParameterValue = "";
            myParamsForReplace.Type.SharedParameterOwnerGroup = df.OwnerGroup.Name;
            myParamsForReplace.Type.SharedParameterGUID = df.GUID;

            //Replacments
            Document document = MyApplication.GetPlugin().ActiveUIDocument.Document;

            FamilyManager manager = document.FamilyManager;
            FamilyParameter familyParameter;
            // Looked up by GUID in the active document. Replace is filled only when the family
            // already holds this shared parameter.
            familyParameter = manager.get_Parameter(df.GUID);


            if (familyParameter != null)
            {
              myParamsForReplace.Replace.fp = familyParameter;
              myParamsForReplace.Replace.ParamName = familyParameter.Definition.Name;
            }



            definitions.Add(myParamsForReplace);
          }
        }


        dgSharedParam.ItemsSource = definitions;
      }
      catch (Exception e)
      {
        TaskDialog.Show("Error", e.Message);
      }
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
      Autodesk.Revit.UI.TaskDialogResult dialogResult = default(Autodesk.Revit.UI.TaskDialogResult);

      TaskDialog standardDialog = new TaskDialog("Confirm Multiple Add");
      standardDialog.MainContent = "You are about to add " + definitions.Count + " parameters to the family.";
      standardDialog.TitleAutoPrefix = false;
      standardDialog.FooterText = "You should read our awesome docs at <a href='http://help.autodesk.com/view/RVT/2017/ENU/?guid=GUID-F8D8F3A5-A24A-41CB-A0E1-B57154A499F8'>ADN DevHelp</a>.";
      standardDialog.CommonButtons = Autodesk.Revit.UI.TaskDialogCommonButtons.Ok | Autodesk.Revit.UI.TaskDialogCommonButtons.Cancel;
      dialogResult = standardDialog.Show();
      if (dialogResult == Autodesk.Revit.UI.TaskDialogResult.Ok)
      {
        // With exactly one row in the list, the single-add path is taken.
        if (definitions.Count == 1) btnAdd_Click(null, null);
        else btnAddSelected_Click(null, null);
        this.Close();
      }

    }

    private void btnAdd_Click(object sender, RoutedEventArgs e)
    {
      var definition = (sender as FrameworkElement)?.DataContext as ParamsForReplace ?? definitions.First();

      addParameter(definition);


      this.Close();

    }


    private void addParameter(ParamsForReplace pfr)
    {
      try
      {
        // Set again before each replace, because replaceParameter opens whichever shared parameter
        // file the application currently points to.
        MyApplication.GetPlugin().Application.SharedParametersFilename = shareFilePath;
        Document document = MyApplication.GetPlugin().ActiveUIDocument.Document;

        // Disposing the transaction without Commit rolls it back, so a failure inside leaves the
        // family unchanged.
        using (Transaction transaction = new Transaction(document, "Replace parameter"))
        {
          transaction.Start();
          // Replace.fp is set only for rows matched by GUID in fillList. replaceParameter removes
          // it before adding the new definition.
          Parameters.replaceParameter(document, pfr.Replace.fp, pfr.Parameter.getDefinition() as ExternalDefinition, pfr.Parameter.ParameterGroup, true);
          transaction.Commit();
        }
      }
      catch (Exception f)
      {
        TaskDialog.Show("Error", f.Message);
      }



    }

    private void btnAddSelected_Click(object sender, RoutedEventArgs e)
    {
      ResetProgressBar();
      try
      {
        var chunkSize = 1;

        this.Dispatcher.Invoke(new Action(() => { pgBar.Maximum = definitions.Where(param => param.Add == true).ToList().Count; }));
        // The Add filter is re-evaluated on every pass, so Add flags must not change during the
        // loop. With 3 checked rows, i runs from 0 to 3 and the ranges hold 1, 1, 1 and 3 - 3 = 0
        // rows, so the last pass adds nothing. With no checked rows the single pass gets an empty
        // range.
        for (int i = 0; i <= definitions.Where(param => param.Add == true).ToList().Count; i += chunkSize)
        {
          var x = i + chunkSize;
          var toEdit = definitions.Where(param => param.Add == true).ToList().GetRange(i, x <= definitions.Where(param => param.Add == true).ToList().Count - 1 ? chunkSize : definitions.Where(param => param.Add == true).ToList().Count - i);

          foreach (ParamsForReplace param in toEdit.ToList())
          {
            // Called from a button click on the UI thread, so Invoke runs each action
            // synchronously and in order.
            this.Dispatcher.Invoke(new Action(() =>
            {
              // Shows the index of the row being added: 0 for the first row and count - 1 for the
              // last.
              pgBar.Value = i;
              if (File.Exists(shareFilePath) == false)
              {
                MessageBox.Show("Die Datei ist ungültig.", "Revit", MessageBoxButton.OK, MessageBoxImage.Error);
                // This return leaves only the current row's action; the loop goes on with the next
                // row.
                return;
              }

              addParameter(param);
            }));
          }
        }
        ResetProgressBar();
      }
      catch (Exception f)
      {
        TaskDialog.Show("Problem", f.Message);
      }

      this.Close();
    }

    private void ResetProgressBar()
    {
      pgBar.Dispatcher.Invoke((Action)(() =>
      {
        pgBar.Value = 0;
        pgBarParameters.Value = 0;
        pgBarTypes.Value = 0;
      }),
      System.Windows.Threading.DispatcherPriority.Background);
    }
  }
}
