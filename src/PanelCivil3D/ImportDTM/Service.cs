using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public class Service
    {
        static Service()
        {
            // Runs before Start is first called; if validation fails, Start throws.
            LicenseManager.Validate(typeof(Service));
        }

        /// <summary>
        /// Asks for the terrain's XML file, reads its points and puts them into the document as a new
        /// toposurface; an existing surface is replaced when the user agrees.
        /// </summary>
        public static void Start(UIDocument uIDocument)
        {
            Document document = uIDocument.Document;
            string path = SelectFile();
            if (path == null)
                return;

            List<XYZ> points;
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(path);
                if (xml.GetElementsByTagName(XMLElements.Identity).Count == 0)
                {
                    QuestionAnswer.XMLOriginCheckFailed();
                    return;
                }
                points = ReadPoints(xml);
            }
            catch (Exception exception) when (exception is XmlException || exception is FormatException)
            {
                TaskDialog.Show(Localization.ToolTitle, Localization.ParseProblemUserException + Environment.NewLine + exception.Message);
                return;
            }

            List<ElementId> existing = new FilteredElementCollector(document).WherePasses(Dataset.Filter).ToElementIds().ToList();
            bool replace = existing.Count > 0 && QuestionAnswer.UpdateSurface();

            using (Transaction transaction = new Transaction(document, Localization.ToolTitle))
            {
                transaction.Start();
                if (replace)
                    existing.ForEach(id => document.Delete(id));
                TopographySurface.Create(document, points);
                transaction.Commit();
            }

            if (path != Properties.Settings.Default.ImportDTMSourceFile && QuestionAnswer.RememberSourceFilePath())
            {
                Properties.Settings.Default.ImportDTMSourceFile = path;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// The XML file the user chooses, the remembered one offered first; null when the dialog is
        /// cancelled. A remembered file that is gone is told.
        /// </summary>
        private static string SelectFile()
        {
            string saved = Properties.Settings.Default.ImportDTMSourceFile;
            if (!string.IsNullOrEmpty(saved) && !File.Exists(saved))
                TaskDialog.Show(Localization.ToolTitle, Localization.SavedXMLNotFound);
            using (OpenFileDialog dialog = new OpenFileDialog { Title = Localization.XMLSelectFormTitle, Filter = "XML (*.xml)|*.xml", FileName = File.Exists(saved) ? saved : "" })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// The points of the file in feet, each given by its three coordinates in metres, less the
        /// location when the file gives one.
        /// </summary>
        public static List<XYZ> ReadPoints(XmlDocument xml)
        {
            XmlNode location = xml.GetElementsByTagName(XMLElements.Location).Cast<XmlNode>().FirstOrDefault();
            XYZ origin = location == null ? XYZ.Zero : ReadPoint(location.InnerText);
            return xml.GetElementsByTagName(XMLElements.Points).Cast<XmlNode>()
                .SelectMany(points => points.ChildNodes.Cast<XmlNode>().Where(n => n.Name == XMLElements.Point))
                .Select(point => ReadPoint(point.InnerText) - origin)
                .ToList();
        }

        private static XYZ ReadPoint(string text)
        {
            double[] values = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => UnitUtils.ConvertToInternalUnits(double.Parse(v, CultureInfo.InvariantCulture), UnitTypeId.Meters))
                .ToArray();
            if (values.Length != 3)
                throw new FormatException(Localization.ParseProblemDetailedException + " " + text);
            return new XYZ(values[0], values[1], values[2]);
        }
    }
}
