using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

using System.Windows;
using Autodesk.Revit.ApplicationServices;
using System.Windows.Controls;
using System.Windows.Threading;
using RevitTools.PanelManage;
using Ixsato.Licence.ClientServices.REST;
using Debug = System.Diagnostics.Debug;
using Exception = System.Exception;
using RevitTools.Common;

namespace RevitTools.PanelManage.FamilyParameters
{
		/// <summary>
		/// With manual transaction mode, every model change must run inside a Transaction the
		/// add-in opens itself.
		/// </summary>
		[Regeneration(RegenerationOption.Manual)]
		[Transaction(TransactionMode.Manual)]
	    public class EditFamilyParametersCommand : CommandProxy, IExternalCommand
	    {
		    private String origSharedParametersFilename;

		    /// <summary>
		    /// Works on the active family: the user picks a shared parameter file, and its ticked
		    /// parameters are added to the family or replace the family parameters of the same GUID.
		    /// The shared parameter file the application had is set back afterwards.
		    /// </summary>
		    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		    {
		      MyApplication.SetPlugin(commandData.Application);
		      if (!commandData.Application.ActiveUIDocument.Document.IsFamilyDocument)
		        return Result.Cancelled;
		      origSharedParametersFilename = commandData.Application.Application.SharedParametersFilename;
		      try
		      {
		        AddFamilyParam_Form form = new AddFamilyParam_Form();
		        if (form.dgSharedParam.ItemsSource == null)
		          return Result.Cancelled;
		        form.ShowDialog();
		        return Result.Succeeded;
		      }
		      finally
		      {
		        commandData.Application.Application.SharedParametersFilename = origSharedParametersFilename;
		      }
		    }
	    }

  /// <summary>
  /// Helpers for reading, grouping and editing family parameters. The editing methods expect the
  /// caller to hold an open transaction.
  /// </summary>
  internal class Parameters
  {
    public static string sfTemp = "";
    /*
        Funktion gibt eine Liste mit den Parameter und deren Werte eienr Datei
        */
    public static List<FamilyParam> readFamilyParameters(FamilyDocument document)
    {
      List<FamilyParam> FamilyParams = new List<FamilyParam>();

      string filePath = document.PathName;

      // When the path does not exist on disk, for example for an unsaved family, the user is
      // warned and an empty list is returned. Callers must handle zero entries.
      if (!File.Exists(filePath))
      {
        MessageBox.Show(@"Bitte speichern Sie das Dokument " + document.PathName + @" lokal ab!" + "\nLogdaten in den Dokumenten Documents/Autodesk/Revit/Journals", @"Familie lokal abspeichern", MessageBoxButton.OK, MessageBoxImage.Warning);

        return FamilyParams;
      }
      else
      {

        FamilyParameterSet parameters = document.ParameterSet;
        Autodesk.Revit.DB.Document doc = document.Document;
        // Values are taken from the family's current type only.
        foreach (FamilyParameter fp in parameters)
        {
          FamilyParam p = FillFamilyParam(fp, doc);
          FamilyParams.Add(p);
        }


      }

      return FamilyParams;
    }


    /*
         Funktion gibt eine Liste mit den Parameter und deren Werten einer Datei geordnet nach Namen
         */
    public static ObservableCollection<FamilyParam> readFamilyParameters(List<FamilyParam> AllFamilyParams, bool groupByName, bool groupByGUID, bool groupByNameBuiltIn)
    {
      List<FamilyParam> paramFound = new List<FamilyParam>();
      ObservableCollection<FamilyParam> fps = new ObservableCollection<FamilyParam>();
      foreach (FamilyParam tmpfp in AllFamilyParams)
      {
        Autodesk.Revit.DB.FamilyParameter fp = tmpfp.fp;
        if (groupByName)
        {
          if (fp.IsShared)
          {
            // IsShared is checked first, because reading GUID on a non-shared FamilyParameter
            // throws.
            if (!paramFound.Any(p => p.fp.IsShared && p.fp.GUID == fp.GUID))
            {

              GroupParameters(ref fps, tmpfp, fp, paramFound);

            }
          }
          else
          {
            if (!paramFound.Any(p => p.fp.Id == fp.Id))
            {
              GroupParameters(ref fps, tmpfp, fp, paramFound);
            }
          }
        }
        else if (groupByGUID)
        {

          if (fp.IsShared)
          {
            // In this branch paramFound only ever receives shared parameters, since non-shared
            // ones are added directly below. So every p.fp compared here has a GUID.
            if (!paramFound.Any(p => p.fp.GUID == fp.GUID))
            {
              GroupParameters(ref fps, tmpfp, fp, paramFound);
            }
          }
          else
            fps.Add(tmpfp);
        }
        else if (groupByNameBuiltIn)
        {
          if (fp.IsShared)
          {
            // Two shared parameters count as the same here when name and parameter group both
            // match, even if their GUIDs differ.
            if (!paramFound.Any(p => p.fp.Definition.Name == fp.Definition.Name && p.fp.Definition.ParameterGroup.ToString() == fp.Definition.ParameterGroup.ToString()))
            {
              GroupParameters(ref fps, tmpfp, fp, paramFound);
            }
          }
          else
          {
            if (!paramFound.Any(p => p.fp.Id == fp.Id))
            {
              GroupParameters(ref fps, tmpfp, fp, paramFound);
            }
          }
        }
        else
        {
          fps.Add(tmpfp);
        }
      }

      return fps;
    }



    /*
         Funktion um FamilyParamValue zu einer FamilyParam liste zu fügen
         */
    private static void GroupParameters(ref ObservableCollection<FamilyParam> fps, FamilyParam familyParam, Autodesk.Revit.DB.FamilyParameter fp, List<FamilyParam> paramFound)
    {


      // Adds one row per family type: a family with 3 types gets 3 rows for this parameter. It is
      // recorded in paramFound afterwards so later duplicates are skipped.
      foreach (FamilyType tempFamilyType in fp.Element.Document.FamilyManager.Types)
      {
        fps.Add(new FamilyParam(fp, tempFamilyType));
      }
      paramFound.Add(familyParam);


    }


    /*
         Funktion zum einlesen eines Parameters
         */
    public static Autodesk.Revit.DB.FamilyParameter FindFamilyParameter(string filePath, int paramID)
    {
      Autodesk.Revit.DB.FamilyParameter p = null;
      return p;
    }



    /*
         * Funktion füllt Eigenschaften in einen FamilyParam 
         */
    private static FamilyParam FillFamilyParam(Autodesk.Revit.DB.FamilyParameter fp, Autodesk.Revit.DB.Document document)
    {
      FamilyParam p = new FamilyParam();
      p.fp = fp;
      p.ParamName = fp.Definition.Name;
      if (fp.StorageType == StorageType.ElementId)
      {
        // ElementId values are shown as the referenced element's name. An unresolved id gives an
        // empty string.
        p.Value = FamilyParamValueString(document.FamilyManager.CurrentType, fp, document);
      }
      else
      {
        p.Value = document.FamilyManager.CurrentType.AsValueString(fp);
      }
      p.ParameterValue = p.Value;
      p.Group = fp.Definition.ParameterGroup;
      p.GroupString = LabelUtils.GetLabelFor(fp.Definition.ParameterGroup);
      p.Name = fp.Definition.Name;
      p.IsInstance = fp.IsInstance;
      p.StorageType = fp.StorageType.ToString();
      p.IsDeterminedByFormula = fp.IsDeterminedByFormula;
      if (fp.IsShared)
      {
        p.GUID = fp.GUID;
        p.SharedParameterType = getParameterSource(fp);
        p.IsSharedParameter = true;
      }
      else
      {
        p.SharedParameterType = ParameterSource.None;
        p.IsSharedParameter = false;
      }
      p.IsTypeParameter = !fp.IsInstance;

      p.IsType = !fp.IsInstance;
      p.IsReporting = fp.IsReporting;
      p.IsSharedWithGlobalParam = false;
      return p;
    }


    /*
         * Funktion gibt den Wert des Parameters in Textform wieder
         */
    private static string FamilyParamValueString(Autodesk.Revit.DB.FamilyType t, Autodesk.Revit.DB.FamilyParameter fp, Autodesk.Revit.DB.Document doc)
    {
      string value = "";
      if (fp.StorageType == StorageType.ElementId)
      {
        ElementId elementId = t.AsElementId(fp);
        Element element = elementId == null ? null : doc.GetElement(elementId);
        if (element != null) value = element.Name;
      }
      else
      {
        value = t.AsValueString(fp);
      }
      return value;


    }


    /*
     *  Funktion gibt zurück wo der Parameter als Quelle gesetzt ist.
     */
    private static ParameterSource getParameterSource(Autodesk.Revit.DB.FamilyParameter fp)
    {
      // Reads a non-public property by reflection. This relies on that property existing on the
      // runtime type of FamilyParameter; otherwise GetProperty yields null and the call throws.
      return (ParameterSource)fp.GetType().GetProperty("SharedParameterSource", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty).GetValue(fp);
    }


    /*
         Funktion zum ersetezn des Parameters mit GUID
         */
    public static bool replaceParameter(Document document, FamilyParameter toReplaceParameter, ExternalDefinition newParameterDefinition, BuiltInParameterGroup paramGroup, bool save)
    {
      FamilyManager manager = document.FamilyManager;
      bool sucsess = false;

      document.Regenerate();

      // Ensures the shared parameter file holds the definition's owner group. The returned
      // definition is not used here.
      createNewShareParamFile(newParameterDefinition);

      // The instance/type flag is read before RemoveParameter, because the removed parameter
      // cannot be read afterwards. Removal comes before AddParameter, so the family never holds
      // the old and new parameter at the same time. With nothing to replace, the new parameter
      // is added as an instance parameter.
      bool isInstance = toReplaceParameter?.IsInstance ?? true;
      if (toReplaceParameter != null)
        manager.RemoveParameter(toReplaceParameter);
      manager.AddParameter(newParameterDefinition, paramGroup, isInstance);
      // Reaching this line means both calls returned. A failure reaches the caller as an
      // exception, not as a false result.
      sucsess = true;

      Debug.Assert(sucsess == true);

      return sucsess;
    }

    private static Definition createNewShareParamFile(ExternalDefinition newParameterDefinition)
    {
      //Shared ParameterFile
      string sfPath = RevitTools.General.Locations.workingDirectory;
      if (!Directory.Exists(sfPath))
      {
        Directory.CreateDirectory(sfPath);
      }

      string sfName = "Ark_Output.txt";
      // Built by plain concatenation, so workingDirectory must end with a directory separator.
      sfPath = RevitTools.General.Locations.workingDirectory + sfName;

      // When the file is missing it is copied from the data folder. If the copy fails, the error
      // is logged and null returned.
      if (!File.Exists(sfPath))
      {
        sfPath = RevitTools.General.Locations.dataFolderPath + sfName;
        try
        {
          File.Copy(sfPath, RevitTools.General.Locations.workingDirectory + sfName);
          sfPath = RevitTools.General.Locations.workingDirectory + sfName;
        }
        catch (System.Exception ex)
        {
          Log.Finish(ex, $"Copying file {sfName} from the data folder {RevitTools.General.Locations.dataFolderPath}" +
                         $"failed. {ex.Message}");
          return null;
        }
      }

      // Opens the file named by the application's SharedParametersFilename, which callers set
      // beforehand. sfPath is not passed here.
      DefinitionFile d = MyApplication.GetPlugin().Application.OpenSharedParameterFile();
      // Matched by the definition's owner group name, and created below when absent.
      DefinitionGroup g = d.Groups.get_Item(newParameterDefinition.OwnerGroup.Name);

      if (g == null)
      {

        try
        {
          g = d.Groups.Create(newParameterDefinition.OwnerGroup.Name);
        }
        catch (Exception f)
        {
          TaskDialog.Show("Error", f.Message);
        }


      }
      // Null when the group holds no definition with that name.
      Definition newParameterDef = g.Definitions.get_Item(newParameterDefinition.Name);

      return newParameterDef;

    }
    /*
 * Method to make a parameter an instance parameter
 */
    public static bool setInstace(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.FamilyParameter fp, bool save)
    {
      FamilyManager manager = document.FamilyManager;
      var retValue = true;

      // A failed conversion is reported as false rather than thrown. The save below runs either
      // way.
      try
      {
        manager.MakeInstance(fp);
        retValue = true;
      }
      catch (System.Exception f)
      {
        retValue = false;
      }
      if (save) saveFile(document);
      return retValue;
    }

    public static bool AddParameter(Autodesk.Revit.DB.Document document, bool save)
    {
      return true;
    }

    /*
 * Method to make a parameter a type parameter
 */
    public static bool setType(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.FamilyParameter fp, bool save)
    {
      FamilyManager manager = document.FamilyManager;
      var retValue = true;

      try
      {
        manager.MakeType(fp);
        retValue = true;
      }
      catch (System.Exception f)
      {
        retValue = false;
      }

      if (save) saveFile(document);
      return retValue;

    }

    /*
 * Method to insert new parameter into family
 */
    public static bool addParameter(Autodesk.Revit.DB.Document document, ParamsForReplace paramsForReplace, bool save, System.Windows.Controls.ProgressBar pgBarTypes)
    {
      FamilyManager manager = document.FamilyManager;

      ExternalDefinition definition;
      document.Regenerate();
      FamilyParameter familyParam_existing;
      var formula = "";
      bool IsType = false;
      definition = paramsForReplace.Parameter.getDefinition() as ExternalDefinition;

      createNewShareParamFile(definition);
      // The existing parameter is found by its name, not by GUID.
      familyParam_existing = manager.get_Parameter(paramsForReplace.Replace.ParamName);
      IsType = paramsForReplace.Replace.IsType == true;
      formula = paramsForReplace.Replace.fp?.Formula;

      //BuiltInParameterGroup
      BuiltInParameterGroup origParamGroup;
      // When the group name is not in the map, TryGetValue leaves origParamGroup at the enum's
      // default value.
      RevitParameter.BuiltInNameToPGroup.TryGetValue(paramsForReplace.Parameter.fp.Definition.ParameterGroup.ToString(), out origParamGroup);
      FamilyParameter newParam = manager.AddParameter(definition, origParamGroup, !IsType);


      // An existing formula is carried over as is. Values are copied per type only when there is
      // no formula.
      if (String.IsNullOrWhiteSpace(formula) == false)
      {
        manager.SetFormula(newParam, formula);

      }
      else if (familyParam_existing != null)
      {
        // Switching CurrentType changes the family's active type, and the last type stays active
        // after the loop. A type parameter takes each type's own value; an instance parameter
        // takes the current type's value.
        foreach (FamilyType type in manager.Types)
        {
          if (IsType)
          {
            manager.CurrentType = type;
          }

          // Without a value string the numeric value is copied, and 0 when that is null too.
          if (manager.CurrentType.AsValueString(familyParam_existing) == null)
          {
            manager.Set(newParam, manager.CurrentType.AsDouble(familyParam_existing) ?? 0);
          }
          else
          {
            // Text is set as it is; a number is read back from its text with its units.
            if (newParam.StorageType == StorageType.String)
              manager.Set(newParam, manager.CurrentType.AsValueString(familyParam_existing));
            else
              manager.SetValueString(newParam, manager.CurrentType.AsValueString(familyParam_existing));

          }

        }
      } //Formula Section

      if (save) saveFile(document);
      return true;
    }

    public static bool deleteParam(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.FamilyParameter fp, bool save)
    {
      FamilyManager manager = document.FamilyManager;
      manager.RemoveParameter(fp);
      if (save) saveFile(document);
      return true;
    }


    public static bool validateSaveAsDirectory(string path)
    {
      return Directory.Exists(path);
    }

    public static bool isSaveAsDirectoryValid(string path)
    {
      // "C:\Projekte\Revit" gives "revit" and is rejected, and "C:\Projekte\" gives "" and is
      // rejected too. A path without a backslash is checked as a whole.
      string name = path.Substring(path.LastIndexOf("\\") + 1).ToLower().Trim();
      if (name == "" || name == "revit" || name == "revit server" || name == "network places")
      {
        return false;
      }
      else return true;
    }

    /*
 * Method to save a file after changes
 */
    public static void saveFile(Autodesk.Revit.DB.Document document)
    {
      document.Save();
    }
  }
}
