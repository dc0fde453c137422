using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using RevitTools.Core.Common;
using RevitTools.Internal;
using RevitTools.Properties;
using MessageBox = LanraTec.WPFMessage.MessageBox;
using Ixsato.Licence.ClientServices.REST;
using System.Windows.Forms;
using System.IO;
using System.Text.Json;


namespace RevitTools.PanelSchedules.Schedules
{
    /// <summary>
    /// File and folder dialog helpers. On cancel they return false and leave path unchanged.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// A null path starts the dialog at Documents. RootFolder limits browsing to the My
        /// Computer tree.
        /// </summary>
        public static bool GetFilePath(ref string path)
        {
            path = path == null ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : path;

            using FolderBrowserDialog openFileDialog = new FolderBrowserDialog()
            {
                Description = Settings.Default.KeySelectFolder,
                RootFolder = Environment.SpecialFolder.MyComputer,
                SelectedPath = path,
                ShowNewFolderButton = true
            };

            // Only Cancel aborts; any other result accepts SelectedPath.
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) return false;
            path = openFileDialog.SelectedPath;
            return true;
        }

        /// <summary>
        /// Get full file name, then file path/name correct
        /// </summary>
        /// <param name="path"> file name with or without folder path)</param>
        /// <param name="fileSuffix">.txt, .json etc.</param>
        /// <returns></returns>
        public static bool GetFilePath(ref string path, string fileSuffix, string filter)
        {

            // The incoming path is not read. On OK it is replaced by the chosen file name.
            var saveFileDialog = GetFilePath(fileSuffix, filter);
            
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return false;
            path = saveFileDialog.FileName;
            
            return true;
        }

        /// <summary>
        /// The caller owns the dialog and must dispose it. The default name is the local time as
        /// yyyyMMdd_HHmmss plus tenths of a second, followed by the suffix.
        /// </summary>
        public static SaveFileDialog GetFilePath(string fileSuffix, string filter)
        {
            var saveFileDialog = new SaveFileDialog()
            {
                Title = Settings.Default.KeySelectFolder,
                Filter = filter,
                FileName = $@"{DateTime.Now:yyyyMMdd_HHmmss_f}{fileSuffix}",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                AutoUpgradeEnabled = true,
                DefaultExt = fileSuffix
            };
            
            return saveFileDialog;
        }

        /// <summary>
        /// Get only path
        /// </summary>
        /// <param name="path"> default path</param>
        /// <returns></returns>
        public static bool GetFolderPath(ref string path)
        {
            path = path == null ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : path;

            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog()
            {
                Description = Settings.Default.KeySelectFolder,
                SelectedPath = path,
                ShowNewFolderButton = true
            };

            if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel) return false;
            path = folderBrowserDialog.SelectedPath;
            return true;
        }


        /// <summary>
        /// Returns true only if the file existed and was deleted. Exceptions from Delete propagate
        /// to the caller.
        /// </summary>
        public static bool RemoveFile(string path)
        {
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
                return true;
            }

            return false;
        }

    }

    public static class Extensions
    {
        /// <summary>
        /// Looks on the element first, then on its type. In the type fallback, Parameter is null if
        /// the type lacks the id.
        /// </summary>
        public static ParameterData GetParameter(this Element element, ElementId idParameter)
        {
            var parameter = element?.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == idParameter);
            if (parameter != null) return new ParameterData() { Parameter = parameter };
            var elementType = element.Document.GetElement(element.GetTypeId()) as ElementType;
            return new ParameterData() { ElementType = elementType, Parameter = elementType?.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == idParameter) };
        }

        /// <summary>
        /// Looks on the instance only; Parameter is null when the id is absent.
        /// </summary>
        public static ParameterData LookParameter(this Element element, ElementId idParameter)
        {
            var parameter = element?.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == idParameter);
            return new ParameterData() { Parameter = parameter };
        }

        /// <summary>
        /// Looks on the type only; ElementType is null if the element's type is not an ElementType.
        /// </summary>
        public static ParameterData LookTypeParameter(this Element element, ElementId idParameter)
        {
            var elementType = element.Document.GetElement(element.GetTypeId()) as ElementType;
            var parameter = elementType?.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == idParameter);
            return new ParameterData() { ElementType = elementType, Parameter = parameter };
        }

        /// <summary>
        /// Returns null for a null parameter, an invalid id, or an id that is not an ImageType.
        /// Scans every ImageType element in the document.
        /// </summary>
        public static Autodesk.Revit.DB.ImageType GetImageType(this Parameter parameter, Autodesk.Revit.DB.Document document)
        {
            if (parameter == null) return null;
            var id = parameter.AsElementId();
            return id == ElementId.InvalidElementId ? null : new FilteredElementCollector(document).OfClass(typeof(Autodesk.Revit.DB.ImageType)).ToElements().FirstOrDefault(e => e.Id == id) as Autodesk.Revit.DB.ImageType;
        }

        /// <summary>
        /// The color string is "fill:font", and only the fill part is used: "93ddf5:666f76" fills
        /// the range with 93ddf5.
        /// </summary>
        public static void SetStyle(this ExcelRange excelRange, string htmlColorCode)
        {
            if (excelRange == null) return;
            string[] color = htmlColorCode.Split(':');
            System.Drawing.Color bColor = System.Drawing.ColorTranslator.FromHtml(color[0]);
            excelRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
            excelRange.Style.Fill.BackgroundColor.SetColor(bColor);
        }

        public static CategorySet GetCategorySet(this FilteredElementCollector collector)
        {
            var categorySet = new CategorySet();
            foreach (var category in collector.Where(e => e.Category != null).Select(e => e.Category))
                categorySet.Insert(category);
            return categorySet;
        }

        /// <summary>
        /// Returns null for text that is not an integer.
        /// </summary>
        public static ElementId GetElementId(this string idElement)
        {
            if (int.TryParse(idElement, out int idInt)) return new ElementId(idInt);

            return null;
        }

        public static string Format(this Parameter parameter, object value)
        {
            return Format(parameter.Id, value);
        }

        public static string Format(this ElementId idParameter, object value)
        {
            if (idParameter == null) return null;
            return value?.ToString();
        }
    }


    /// <summary>
    /// ExcelIdentityColumn and ExcelGroupColumn are EPPlus column numbers, which start at 1, so 2
    /// is column B and 3 is column C.
    /// </summary>
    public static class Dataset
    {
        public static string TypeColor = "93ddf5:666f76";//<- filter fill in Schedule
        public static string NonTypeColor = "FFFFF0:666f76";//<-filter of color for importinf removing Font def. by user.
        public const string Identity = "CalbeRelIdentity";
        public const int IdentityColumn = 0;
        public const string Sort = "CalbeRelSort";
        public const int SortColumn = 1;
        public static List<string> Parameters = new List<string>() {"Identity Data:Comentarios", "Agregar_id"};
        public static int ElementCellIndex = 0;
        public static int TypeCellIndex = 1;
        public static string GeneralAccuracy= "1";
        public static int ExcelIdentityColumn = 2;
        public static int ExcelGroupColumn = 3;
    }
}
