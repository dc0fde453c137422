using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Core.Revit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DuctSplitterCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// These lengths hold the numbers as typed in the dialog, whose fields are labelled mm; no
        /// unit conversion happens here.
        /// </summary>
        private double delkaRect;
        private double delkaRound;
        private double delkaPipe;
        private bool zleva;
        private int NCHM_Number;

        /// <summary>
        /// These are static so helpers such as Duplicate can reach the document. Each Execute
        /// overwrites them, so they always refer to the most recent run.
        /// </summary>
        public static Autodesk.Revit.UI.UIApplication UIApplication;
        public static Autodesk.Revit.UI.UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Autodesk.Revit.UI.UIApplication uiApplication = commandData.Application;
            DuctSplitterCommand.InitializeProperties(uiApplication);
            DuctSplitterForm ductSplitterForm = new DuctSplitterForm();
            ductSplitterForm.split += new EventHandler(this.OnDuctSettingsFormSplit);
            // ShowDialog is modal, so every Split click runs OnDuctSettingsFormSplit while this
            // command is still executing. That is where document changes are allowed.
            ductSplitterForm.ShowDialog();
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeProperties(Autodesk.Revit.UI.UIApplication uiApplication)
        {
            DuctSplitterCommand.UIApplication = uiApplication;
            DuctSplitterCommand.UIDocument = DuctSplitterCommand.UIApplication.ActiveUIDocument;
            DuctSplitterCommand.Document = DuctSplitterCommand.UIDocument.Document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetJunction(MEPCurve c)
        {
            double junction = c is Duct ? c.LookupParameter("Rybka_odbocky").AsDouble() : c.LookupParameter("Rybka_odbocky").AsDouble();
            return junction;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDuctSettingsFormSplit(object sender, System.EventArgs e)
        {
            DuctSplitterForm ductSplitterForm = (DuctSplitterForm)sender;
            this.delkaRect = System.Convert.ToDouble(ductSplitterForm.txtRectDelka.Text);
            this.delkaRound = System.Convert.ToDouble(ductSplitterForm.txtRoundDelka.Text);
            this.delkaPipe = System.Convert.ToDouble(ductSplitterForm.txtPipeDelka.Text);
            this.zleva = ductSplitterForm.zleva;
            this.SplitMepCurves(GeometryService.GetSelectedElements());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitMepCurves(List<MEPCurve> sel)
        {
            for (int index = 0; index < sel.Count; ++index)
            {
                // Ducts get the rectangular and round lengths. Any other MEPCurve, such as a pipe,
                // gets the pipe length for both arguments.
                if (sel[index] is Duct)
                    this.SplitMepCurve((MEPCurve)sel[index], this.delkaRect, this.delkaRound);
                else
                    this.SplitMepCurve((MEPCurve)sel[index], this.delkaPipe, this.delkaPipe);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitMepCurve(MEPCurve d, double spojka, double delka)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.Element Duplicate(Autodesk.Revit.DB.Element origElement)
        {
            // Duplicate starts its own transaction, so it must not be called while another
            // transaction on this document is open.
            Transaction transaction = new Transaction(DuctSplitterCommand.Document, "Duplicate");
            transaction.Start();
            List<ElementId> elementIdList = ElementTransformUtils.CopyElements(DuctSplitterCommand.Document, (ICollection<ElementId>)new List<ElementId>()
            {
                origElement.Id
            }, DuctSplitterCommand.Document, (Autodesk.Revit.DB.Transform)null, (CopyPasteOptions)null).ToList<ElementId>();
            // Copying one id should yield exactly one new id. Any other count rolls the copy back
            // and returns null, so callers must handle null.
            if (elementIdList.Count == 1)
            {
                transaction.Commit();
                return DuctSplitterCommand.Document.GetElement(elementIdList[0]);
            }
            transaction.RollBack();
            return null;
        }
    }
}
