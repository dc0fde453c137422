using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitTools;

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// Static state for one command run. Start overwrites every field, replacing values left from
    /// an earlier run.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static MainForm MainForm;
        public static VM_Jednotky VM_Jednotky;
        public static List<Element> SelectedElements;
        /// <summary>
        /// Fixed path. RunMainProcess assigns the same value again before saving.
        /// </summary>
        public static string SettingsFilePath = @"C:\Temp\PanelParametersMEP_SettingsFile.txt";

        public static void Start(UIApplication uiApp)
        {
            // With no application, returns without showing the dialog.
            if (uiApp == null)
                return;

            UIApplication = uiApp;
            // An open active document is required here.
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            InitializeVariables();
            ShowWindow();
        }
        public static void ShowWindow()
        {
            MainForm.ShowDialog();
        }
        /// <summary>
        /// Order matters. The selection is read first, so SelectedElements is filled before Init.
        /// Init then creates VM_Jednotky and stores it in Service.VM_Jednotky for RunMainProcess.
        /// </summary>
        private static void InitializeVariables()
        {
            Service.MainForm = new MainForm();
            Service.SelectedElements = new List<Element>();

            Service.GetElements();
            Service.MainForm.Init();
        }
        static public void RunMainProcess()
        {
            // With an empty selection, shows a message and writes nothing.
            if (Service.SelectedElements.Count == 0)
            {
                new TaskDialog("NoElements") { MainInstruction = "Please select some Duct Curves and/or Duct Fittings in the 3D view." }
                .Show();
                return;
            }
            #region Setting check

            SmallClasses.LoadSettingsFile(Service.SettingsFilePath);
            // The parameter chosen in the Settings window, when there is one, takes the flow in place of "Air Flow".
            if (!string.IsNullOrEmpty(VM_Jednotky.GetParameterName()))
                VM_Jednotky.AllCategoryItemInfos.Find(x => x.Name == "Vzduchotechnical Unit").Unit = VM_Jednotky.GetParameterName();
            var tabControlDatasList = VM_Jednotky.TabControlData;

            for (int j = 0; j < tabControlDatasList.Count; j++)
            {
                var tablData = tabControlDatasList[j];
                var categoryItemInfos = tablData.CategoryItemInfos;
                for (int i = 0; i < categoryItemInfos.Count; i++)
                {
                    // CheckParameter starts its own transaction. This loop must therefore finish
                    // before the transaction below starts, because Revit does not allow one
                    // Transaction to start while another is open.
                    if (categoryItemInfos[i].IsChecked)
                        CheckParameter(categoryItemInfos[i].Unit);
                }
            }   
            #endregion

            #region MyRegion
            // One transaction covers all writes. If an exception skips Commit, disposing the
            // transaction rolls every write back.
            using (Transaction t = new Transaction(Document, "Doing Logic"))
            {
                t.Start();
                foreach (var element in Service.SelectedElements)
                {
                    var category = element.Category;
                    // The tab is the one that holds a row of the element's category. Elements whose
                    // category matches neither case below pass through the switch without changes.
                    var categoryItemInfo = VM_Jednotky.TabControlData.Find(x => x.CategoryItemInfos.Any(y => y.Category == category.BuiltInCategory));
                    switch (category.Id.IntegerValue)
                    {
                        case (int)BuiltInCategory.OST_MechanicalEquipment:
                            {
                                // Each ticked row writes into the parameter its Unit names.
                                var unitRow = categoryItemInfo.CategoryItemInfos.Find(x => x.Name == "Vzduchotechnical Unit");
                                if (unitRow.IsChecked)
                                    SmallClasses.SetDataToParameter(element, unitRow.Unit);
                                break;
                            }
                        case (int)BuiltInCategory.OST_DuctCurves:
                        case (int)BuiltInCategory.OST_DuctFitting:
                            {
                                // Each ticked row writes its value (flow, size, velocity) into
                                // the parameter its Unit names, which must exist on the element.
                                var unitRow = categoryItemInfo.CategoryItemInfos.Find(x => x.Name == "Vzduchotechnical Unit");
                                var sizeRow = categoryItemInfo.CategoryItemInfos.Find(x => x.Name == "Duct Curves, Fitting - Size");
                                var velocityRow = categoryItemInfo.CategoryItemInfos.Find(x => x.Name == "Duct Curves, Fitting - Velocity");
                                if (unitRow.IsChecked)
                                    SmallClasses.SetDataToParameter(element, unitRow.Unit);
                                if (sizeRow.IsChecked)
                                    SmallClasses.SetDataToParameter(element, sizeRow.Unit, element.get_Parameter(BuiltInParameter.RBS_CALCULATED_SIZE)?.AsValueString() ?? "");
                                if (velocityRow.IsChecked)
                                    SmallClasses.SetDataToParameter(element, velocityRow.Unit, SmallClasses.GetUnitForDuctCurvesCategory(element) + SmallClasses.GetUnitForDuctFittingCategory(element));

                                break;
                            }
                    }
                }
                t.Commit();
            }
            #endregion

            SettingsFilePath = @"C:\Temp\PanelParametersMEP_SettingsFile.txt";
            SmallClasses.SaveSettingsFile(Service.SettingsFilePath);
        }

        /// <summary>
        /// Metoda pro ziskani elementu ze selectu v aktivni 3D View
        /// </summary>
        public static void GetElements()
        {
            // Keeps the selection order. Ids are resolved in the active UIDocument's document.
            foreach (Autodesk.Revit.DB.ElementId el in Service.UIDocument.Selection.GetElementIds())
            {
                Service.SelectedElements.Add(Service.UIDocument.Document.GetElement(el));
            }
        }

        /// <summary>
        /// vrati CategorySet obsahujici vsechny ulozene kategorie
        /// </summary>
        /// <returns></returns>
        public static CategorySet GetCategorySet()
        {
            // Includes every category in the document, not only those of the selected elements.
            CategorySet categorySet = new CategorySet();

            foreach (Category cat in Service.Document.Settings.Categories)
            {
                categorySet.Insert(cat);
            }

            return categorySet;
        }

        /// <summary>
        /// Binds the shared parameter of this name to the instances of all categories, unless it is
        /// bound already or the shared parameter file has none.
        /// </summary>
        private static void BindSharedParameter(string parameterName)
        {
            Definition definition = Document.Application.OpenSharedParameterFile()?.Groups
                .Select(group => group.Definitions.get_Item(parameterName))
                .FirstOrDefault(d => d != null);
            if (definition != null && !Document.ParameterBindings.Contains(definition))
                Document.ParameterBindings.Insert(definition, Document.Application.Create.NewInstanceBinding(GetCategorySet()), BuiltInParameterGroup.PG_DATA);
        }

        /// <summary>
        /// Continues only if some tab lacks a ticked row whose Unit equals parameterName. Example:
        /// tab A has a ticked "X" row and tab B does not, so Find returns B and the check goes on.
        /// If both have one, Find returns null and the method returns; disposal rolls back the
        /// started transaction.
        /// </summary>
        public static void CheckParameter(string parameterName)
        {
            using (Transaction t = new Transaction(Document, "Checking parameters"))
            {
                t.Start();
                var getParameterIsChecked = VM_Jednotky.TabControlData.Find(x => !x.CategoryItemInfos.Any(y => y.Unit == parameterName && y.IsChecked));
                if (getParameterIsChecked == null)
                    return;
                // A project has no family manager: there the parameter is the shared parameter of
                // this name, bound to the instances of every category.
                if (!Service.Document.IsFamilyDocument)
                {
                    BindSharedParameter(parameterName);
                    t.Commit();
                    return;
                }
                Definition lookupParameter = Service.Document.FamilyManager.get_Parameter(parameterName)?.Definition;

                // Adds a type Number parameter under the Data group only when the family manager
                // has none with this name.
                if (lookupParameter == null)
                {
                    Service.Document.FamilyManager.AddParameter(parameterName, BuiltInParameterGroup.PG_DATA, ParameterType.Number, false);
                }
                t.Commit();
            }
        }
    }
}
