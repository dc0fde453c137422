using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Windows.Controls;

namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// Static holder for the application, the document and the dialog. Start overwrites them on
    /// each run, and the view model reads them while it is being built.
    /// </summary>
    public class Service
    {
        #region Fields
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        // The dialog is kept as an object so that the service and its view model load where there
        // is no WPF (tests under Mono); only the property names the window's type.
        static object form;
        public static LevelerForm Form { get => (LevelerForm)form; set => form = value; }
        #endregion

        #region Properties
        #endregion

        #region Main Methods
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            // ShowDialog is modal, so the level change below starts only after the dialog closes,
            // and only when it closed with OK.
            if (InitializeForm() == true)
                RunMainProcess();
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        private static bool? InitializeForm()
        {
            VM_Leveler viewModel = new VM_Leveler();
            while (true)
            {
                Form = new LevelerForm { VM_Form = viewModel };
                bool? result = Form.SetupForm();
                if (!Form.IsSelectingFromView)
                    return result;

                // The dialog closed so that the user could pick in the view; it opens again with
                // the picked elements as the selected-only scope.
                if (ElementUtils.GetSelectedElements(ref viewModel.SelectedElements))
                {
                    viewModel.OnlySelectedElementsIsChecked = true;
                    viewModel.AllElementsInViewIsChecked = false;
                    viewModel.OnlyCategoryElementsIsChecked = false;
                }
            }
        }

        public static void RunMainProcess()
        {
            RunMainProcess(Form.VM_Form);
        }

        public static void RunMainProcess(VM_Leveler dataContext)
        {
            // Levels are changed first, and positions are checked afterwards in a separate
            // transaction. The records collected in the first step drive the second.
            var customElements = ChangeSelectedElementsLevel(dataContext);
            CheckElementsPosition(customElements);
        }

        private static List<CustomElement> ChangeSelectedElementsLevel(VM_Leveler dataContext)
        {
            // Each element is recorded before its level is set, and the record is kept even when
            // Set returns false.
            List<CustomElement> customElements = new List<CustomElement>();
            Level level = dataContext.SelectedLevel;
            int successfulOperationCount = 0;

            using (Transaction transaction = new Transaction(Document, Localization.Transaction_ChangeLevel))
            {
                transaction.Start();

                foreach (Element element in dataContext.GetElements())
                {
                    // An element without a category cannot match any case below, so it is skipped.
                    if (element.Category == null) continue;

                    // Categories outside the six cases fall through the switch and are left
                    // untouched.
                    BuiltInCategory elementCategory = (BuiltInCategory)element.Category.Id.IntegerValue;

                    switch (elementCategory)
                    {
                        // Ducts, flex ducts, flex pipes and pipes use the start level parameter,
                        // while fabrication parts use their own level parameter.
                        case BuiltInCategory.OST_DuctCurves:
                            Duct d = element as Duct;

                            customElements.Add(new CustomElement(d, d.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM), RuleType.Duct));

                            successfulOperationCount += d.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;

                        case BuiltInCategory.OST_FabricationDuctwork:
                            FabricationPart fd = element as FabricationPart;

                            customElements.Add(new CustomElement(fd, fd.get_Parameter(
                                BuiltInParameter.RBS_FABRICATION_PART_LEVEL_PARAM), RuleType.FabricationDuct));

                            successfulOperationCount += fd.get_Parameter(
                                BuiltInParameter.RBS_FABRICATION_PART_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;

                        case BuiltInCategory.OST_FlexDuctCurves:
                            FlexDuct fldc = element as FlexDuct;

                            customElements.Add(new CustomElement(fldc, fldc.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM), RuleType.FlexDuct));

                            successfulOperationCount += fldc.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;

                        case BuiltInCategory.OST_FlexPipeCurves:
                            FlexPipe flpc = element as FlexPipe;

                            customElements.Add(new CustomElement(flpc, flpc.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM), RuleType.FlexPipe));

                            successfulOperationCount += flpc.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;

                        case BuiltInCategory.OST_PipeCurves:
                            Pipe p = element as Pipe;

                            customElements.Add(new CustomElement(p, p.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM), RuleType.Pipe));

                            successfulOperationCount += p.get_Parameter(
                                BuiltInParameter.RBS_START_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;

                        case BuiltInCategory.OST_FabricationPipework:
                            FabricationPart fp = element as FabricationPart;

                            customElements.Add(new CustomElement(fp, fp.get_Parameter(
                                BuiltInParameter.RBS_FABRICATION_PART_LEVEL_PARAM), RuleType.FabricationPipe));

                            successfulOperationCount += fp.get_Parameter(
                                BuiltInParameter.RBS_FABRICATION_PART_LEVEL_PARAM).Set(level.Id) ? 1 : 0;
                            break;
                    }
                }

                // When no Set succeeded, the level change is rolled back. The collected records
                // are still returned and checked.
                if (successfulOperationCount == 0)
                    transaction.RollBack();
                else
                    transaction.Commit();
            }

            return customElements;
        }

        private static void CheckElementsPosition(List<CustomElement> customElements)
        {
            // This transaction is committed even when nothing changed. An empty list gives an
            // empty transaction.
            using (Transaction transaction = new Transaction(Document, Localization.Transaction_CheckLocation))
            {
                transaction.Start();

                foreach (var customElement in customElements)
                    customElement.CheckLocation();

                transaction.Commit();
            }
        }
        #endregion
    }
}
