using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using System.Windows.Media.Imaging;
using System.Reflection;

namespace RevitTools.PanelParametersMEP.Units
{
    public class SmallClasses
    {
        public static void SetVM_Jednotky(VM_Jednotky vM_Jednotky)
        {
            Service.VM_Jednotky = vM_Jednotky;
        }

        /// <summary>
        /// Stores GetUnitForElement's display string. LookupParameter returns null when no
        /// parameter has that name, so the named parameter must already exist on the element.
        /// </summary>
        public static void SetDataToParameter(Element element, string parameterName)
        {
            var unit = GetUnitForElement(element);
            SetDataToParameter(element, parameterName, unit);
        }

        public static void SetDataToParameter(Element element, string parameterName, string value)
        {
            element.LookupParameter(parameterName).Set(value);
        }
        /// <summary>
        /// The switch has only a default case, so every category gets the same fallback order:
        /// supply flow, then exhaust flow, then family and type. Returns "" when none of these
        /// exist. AsValueString formats the value with the document's display units.
        /// </summary>
        public static string GetUnitForElement(Element element)
        {
            string unit = "";
            switch (element.Category.Id.IntegerValue)
            {
                default:
                    {
                        var parameter = element.get_Parameter(BuiltInParameter.RBS_SUPPLY_FLOW_PARAM);
                        if (parameter == null)
                            parameter = element.get_Parameter(BuiltInParameter.RBS_EXHAUST_FLOW_PARAM);

                        if (parameter == null)
                        {
                            parameter = element.get_Parameter(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM);
                        }

                        if (parameter != null)
                            unit = parameter.AsValueString();

                        break;
                    }
            }

            return unit;
        }
        /// <summary>
        /// Returns "" for any category other than duct curves, or when the velocity parameter is
        /// missing.
        /// </summary>
        public static string GetUnitForDuctCurvesCategory(Element element)
        {
            string unit = "";

            if (element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DuctCurves)
            {
                var parameter = element.get_Parameter(BuiltInParameter.RBS_VELOCITY);
                if (parameter != null)
                    unit = parameter.AsValueString();
            }

            return unit;
        }
        /// <summary>
        /// Scans every parameter and compares its Id with the built-in velocity id; the first match
        /// wins. Returns "" for other categories or when there is no match.
        /// </summary>
        public static string GetUnitForDuctFittingCategory(Element element)
        {
            string unit = "";
            if (element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DuctFitting)
            {
                ParameterSet parameterSet = element.Parameters;
                ElementId elementId = new ElementId(BuiltInParameter.RBS_VELOCITY);

                foreach (Parameter parameter in parameterSet)
                {
                    if (parameter.Id == elementId)
                    {
                        unit = parameter.AsValueString();
                        break;
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// vrati CategorySet obsahujici vsechny ulozene kategorie
        /// </summary>
        /// <returns></returns>
        public static CategorySet GetCategorySet(Element element)
        {
            // Collects every category of Service.Document, so Service.Start must have run first.
            CategorySet categorySet = new CategorySet();

            foreach (Category cat in Service.Document.Settings.Categories)
            {
                categorySet.Insert(cat);
            }

            return categorySet;
        }

        public static BitmapImage GetBitmapFromResources(string imageName)
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // Relative component URI. The image must be compiled into this assembly under
            // Resources.
            bitmapImage.UriSource = new Uri(Assembly.GetExecutingAssembly().GetName().Name + ";component/Resources/" + imageName, UriKind.Relative);
            bitmapImage.EndInit();
            return bitmapImage;
        }

        /// <summary>
        /// Only adds a parameter when the element has none with this name. The new one is a type
        /// (not instance) Number parameter in the airflow group.
        /// </summary>
        public static void CheckParameter(string parameterName, Element element)
        {
            var param = element.LookupParameter(parameterName); // existuje mi ten parameter u curvy nebo fitingu?

            //kdyz nexistuje, tak udelat novej
            if(param == null)
            {
                Service.Document.FamilyManager.AddParameter(parameterName, BuiltInParameterGroup.PG_MECHANICAL_AIRFLOW, ParameterType.Number, false);
            }
        }

        /// <summary>
        /// Ticks each row as the settings file saved it (one line "tab|row|True/False" a row);
        /// rows the file does not name, or all of them when there is no file, stay as they are.
        /// Service.VM_Jednotky must already be set through SetVM_Jednotky.
        /// </summary>
        public static void LoadSettingsFile(string filePath)
        {
            if (!File.Exists(filePath))
                return;
            var saved = File.ReadAllLines(filePath).Select(line => line.Split('|')).Where(parts => parts.Length == 3)
                .ToDictionary(parts => parts[0] + "|" + parts[1], parts => parts[2] == bool.TrueString);
            var tabDataList = Service.VM_Jednotky.TabControlData;

            for (int j = 0; j < tabDataList.Count; j++)
            {
                var tablData = tabDataList[j];
                var categoryItemInfos = tablData.CategoryItemInfos;
                for (int i = 0; i < categoryItemInfos.Count; i++)
                {
                    var categoryItemInfo = categoryItemInfos[i];

                    if (saved.TryGetValue(tablData.TabItemName + "|" + categoryItemInfo.Name, out bool isChecked))
                        categoryItemInfo.IsChecked = isChecked;
                }
            }
        }
        public static void SaveSettingsFile(string filePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, Service.VM_Jednotky.TabControlData
                .SelectMany(tab => tab.CategoryItemInfos.Select(row => $"{tab.TabItemName}|{row.Name}|{row.IsChecked}")));
        }
    }
}
