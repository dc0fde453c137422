using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.PanelParameters.Project;
using System;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Static state shared by one dialog session. Start must set the document before the form is
    /// built, because the view model reads Service.Document in its constructor.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static UpdaterCollection UpdaterCollection;
        public static Form Form;
        
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            InitializeUpdaters();
            InitializeForm();
        }
        
        private static void InitializeProperties(UIApplication uiApplication)
        {
            Service.UIApplication = uiApplication;
            Service.UIDocument = uiApplication.ActiveUIDocument;
            Service.Document = uiApplication.ActiveUIDocument.Document;
        }
        
        private static void InitializeUpdaters()
        {
            // The static field outlives a single Start call, so the updater is registered and
            // triggered only once per session.
            if (Service.UpdaterCollection == null)
            {
                Service.UpdaterCollection = new UpdaterCollection();
                // A closing document drops its updater.
                Service.UIApplication.Application.DocumentClosing += Service.UpdaterCollection.DocumentClosingEvent;
            }
            Service.UpdaterCollection.SetActiveUpdater(Service.Document);
            Database.Semantic.Document.Active = Service.Document;
        }
        
        private static void InitializeForm()
        {
            Service.Form = new Form();
            Service.Form.SetupForm();
            // Blocks until the dialog closes.
            Service.Form.ShowDialog();
        }
        
        private static void SetElementsParameters(ElementCollection elements, ParameterProperties properties)
        {
            // Parameter creation and value writing are grouped, so they either commit as one undo
            // step or roll back together.
            TransactionGroup transactionGroup = new TransactionGroup(Service.Document);
            transactionGroup.Start("Elementparameter");

            bool success = true;

            switch (properties.Type)
            {
                case ElementParameterType.ExistingProjectParameter:
                    break;

                case ElementParameterType.NewProjectParameter:
                    var exists = ParameterProcess.CheckIfParameterExistsInProject(properties.Name);
                    
                    // If a parameter with this name already exists, only empty values are filled
                    // and existing values are kept.
                    if (exists)
                    {
                        properties.UpdateExistingValues = false;
                        properties.OnlyEmptyValues = true;
                    }
                    else
                    {
                        success = ParameterProcess.AddParameterToProject(properties, transactionGroup);
                    }
                    
                    break;
            }

            if (success)
            {
                // Elements is null outside selection scope, hence the check.
                if (properties.UseUpdater && elements.Elements != null)
                    UpdaterCollection.NewElements.UnionWith(elements.Elements);

                ParameterProcess.SetParameter(properties, elements, transactionGroup);
                if (properties.UseUpdater)
                    UpdaterCollection.SetupUpdater(properties);
                transactionGroup.Assimilate();
            }
            else
                transactionGroup.RollBack();
        }
        
        public static void RunMainProcess()
        {
            // Controls are locked before processing starts.
            Service.Form.VM_ElementLevel.Buttons.OKBtnEnabled = false;
            Service.Form.VM_ElementLevel.Buttons.SelectionBtnEnabled = false;
            Service.Form.VM_ElementLevel.Buttons.CategoriesCbEnabled = false;
            Service.Form.VM_ElementLevel.Buttons.ParametersCbEnabled = false;
            Service.Form.VM_ElementLevel.Buttons.ParameterTbEnabled = false;
            
            var elements = Service.Form.VM_ElementLevel.GetElements();
            var properties = Service.Form.VM_ElementLevel.GetParameterProperties();

            SetElementsParameters(elements, properties);
        }
    }
}
