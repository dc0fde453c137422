using Ixsato.Licence.Common;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelParameters.ElementID.Forms;
using RevitTools.PanelParameters.ElementID.Updater;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.ElementID
{
    /// <summary>
    /// Static state shared with the dialog. The dialog reads UIDocument to pick elements, and view
    /// mode uses Document and ActiveView, so Start must run first.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;
        public static View ActiveView;
        public static ElementIDForm Form;
        public static List<UpdaterContainer> Updaters;

        public static void Start(UIApplication uiApplication)
        {
            RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "{0} > {1} ({2})", Environment.MachineName, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            InitializeProperties(uiApplication);
            RunMainProcess();
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = uiApplication.ActiveUIDocument.Document;
            ActiveView = Document.ActiveView;
        }

        public static void RunMainProcess()
        {
            Form = new ElementIDForm();
            Form.VM_ElementID = new VM_ElementID(Document);
            Form.DataContext = Form.VM_ElementID;
            var result = Form.ShowDialog();

            if (result == true)
            {
                // Collects every category that can take bound parameters, so an existing parameter
                // is extended to all of them.
                var categorySet = new CategorySet();
                foreach (Category category in Document.Settings.Categories)
                {
                    if (category.AllowsBoundParameters)
                    {
                        categorySet.Insert(category);
                    }
                }

                // Runs before elements are collected and in its own transaction. A name with no
                // element binding in the project gets a new parameter.
                Service.CreateParameter(Service.Form.VM_ElementID.GetParameterName(), categorySet);

                var idList = Form.VM_ElementID.GetElements();

                using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(Document))
                {
                    var counter = 0;

                    t.Start(RevitTools.PanelParameters.ElementID.Localization.ToolTitle);
                    foreach (Autodesk.Revit.DB.ElementId id in idList)
                    {
                        var element = Document.GetElement(id);
                        // Elements that do not carry the parameter are skipped.
                        if (element != null && element.LookupParameter(Service.Form.VM_ElementID.GetParameterName()) != null)
                        {
                            // A text parameter gets the ID as text and an integer parameter gets
                            // the number. For example, ID 123456 becomes "123456" or 123456. Other
                            // storage types are skipped and not counted.
                            if (element.LookupParameter(Service.Form.VM_ElementID.GetParameterName()).StorageType == StorageType.String)
                            {
                                element.LookupParameter(Service.Form.VM_ElementID.GetParameterName()).Set(id.ToString());
                                counter++;
                            }
                            else if (element.LookupParameter(Service.Form.VM_ElementID.GetParameterName()).StorageType == StorageType.Integer)
                            {
                                element.LookupParameter(Service.Form.VM_ElementID.GetParameterName()).Set(id.IntegerValue);
                                counter++;
                            }
                        }
                    }
                    // The count logged below covers only the parameters actually written.
                    t.Commit();

                    RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "Parameter {0} was applied on {1} elements.\r\n", Service.Form.VM_ElementID.GetParameterName(), counter);
                }

                SetupUpdater(Form.VM_ElementID.GetParameterName(), Form.VM_ElementID.UpdaterChecked);
            }
        }

        /// <summary>
        /// Replaces the document's updater by one for the parameter when the dialog asks for it, so
        /// the ids stay current; otherwise the document keeps none.
        /// </summary>
        private static void SetupUpdater(string parameterName, bool isUpdaterChecked)
        {
            Updaters ??= new List<UpdaterContainer>();
            foreach (var updater in Updaters.Where(u => u.Document == Document).ToList())
            {
                updater.Unregister();
                Updaters.Remove(updater);
            }

            if (!isUpdaterChecked)
            {
                RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, RevitTools.PanelParameters.ElementID.Localization.UpdaterOff);
                return;
            }

            var documentUpdater = new UpdaterContainer(UIApplication.ActiveAddInId, Document, parameterName);
            documentUpdater.Register();
            Updaters.Add(documentUpdater);
        }

        /// <summary>
        /// Extends the first element binding named parameterName to the given categories. Only
        /// categories the binding lacks are added. A name no binding has gets a new parameter.
        /// </summary>
        private static void CreateParameter(string parameterName, CategorySet categorySet)
        {
            var itor = Document.ParameterBindings.ForwardIterator();
            while (itor.MoveNext())
            {
                if (itor.Key.Name != parameterName)
                {
                    continue;
                }

                var elemBind = itor.Current as ElementBinding;
                if (elemBind == null)
                {
                    continue;
                }

                var newProjectParameter = false;
                using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(Document))
                {
                    t.Start(RevitTools.PanelParameters.ElementID.Localization.ToolTitle);

                    try
                    {
                        foreach (Category category in categorySet)
                        {
                            if (!elemBind.Categories.Contains(category))
                            {
                                elemBind.Categories.Insert(category);
                                newProjectParameter = true;
                            }
                        }

                        if (newProjectParameter)
                        {
                            // A change to the binding's category set takes effect only once the
                            // binding is reinserted.
                            Document.ParameterBindings.ReInsert(itor.Key, elemBind);
                            RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "Updated ProjectParameter {0}\r\n", itor.Key.Name);
                        }
                        t.Commit();
                    }
                    catch (Exception)
                    {
                        // Any failure undoes every category added in this pass, and the ID writing
                        // still goes ahead afterwards.
                        t.RollBack();
                        RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "No change on ProjectParameter {0} allowed.\r\n", itor.Key.Name);
                        return;
                    }
                }

                if (newProjectParameter == false)
                {
                    RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "No change on ProjectParameter {0}.\r\n", itor.Key.Name);
                }
                return;
            }

            // No binding has this name: a new text parameter is bound to the categories.
            using (Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(Document))
            {
                t.Start(RevitTools.PanelParameters.ElementID.Localization.ToolTitle);
                RevitTools.PanelParameters.ElementLevel.CreateSharedParameter.Bind(Document, parameterName, categorySet, true);
                t.Commit();
                RevitTools.Common.Service.Logger.WriteToTextBox(LogLevel.Info, "Created ProjectParameter {0}\r\n", parameterName);
            }
        }
    }
}
