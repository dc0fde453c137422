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
            Context.UIApplication = uiApplication;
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
                // Ducts get the rectangular or the round length by their profile. Any other
                // MEPCurve, such as a pipe, gets the pipe length. The junction is the gap between
                // the pieces.
                if (sel[index] is Duct)
                    this.SplitMepCurve((MEPCurve)sel[index], this.GetJunction(sel[index]), sel[index].ConnectorManager.Connectors.Cast<Connector>().First().Shape == ConnectorProfileType.Round ? this.delkaRound : this.delkaRect);
                else
                    this.SplitMepCurve((MEPCurve)sel[index], this.GetJunction(sel[index]), this.delkaPipe);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SplitMepCurve(MEPCurve d, double spojka, double delka)
        {
            // The length comes in millimetres as typed, the junction in feet as Revit keeps it.
            double length = delka / 304.8;
            Line line = (Line)((LocationCurve)d.Location).Curve;
            // Pieces are laid from the start, or from the end when "From end" is chosen; the last
            // piece takes what is left.
            XYZ from = this.zleva ? line.GetEndPoint(0) : line.GetEndPoint(1);
            XYZ to = this.zleva ? line.GetEndPoint(1) : line.GetEndPoint(0);
            XYZ direction = (to - from).Normalize();
            List<double> starts = new List<double>();
            double position = 0;
            while (position + length + spojka < line.Length)
            {
                starts.Add(position);
                position += length + spojka;
            }
            if (starts.Count == 0)
                return;
            starts.Add(position);

            // The neighbours at the far end go over to the last piece.
            Connector farEnd = d.ConnectorManager.Connectors.Cast<Connector>().OrderBy(c => c.Origin.DistanceTo(to)).First();
            List<Connector> neighbours = farEnd.AllRefs.Cast<Connector>().ToList();

            // Duplicate opens its own transaction, so the copies are made before the pieces are set.
            List<MEPCurve> pieces = new List<MEPCurve> { d };
            for (int i = 1; i < starts.Count; ++i)
                pieces.Add((MEPCurve)this.Duplicate(d));

            Transaction transaction = new Transaction(DuctSplitterCommand.Document, "Duct splitter");
            transaction.Start();
            for (int i = 0; i < pieces.Count; ++i)
            {
                XYZ pieceStart = from + direction * starts[i];
                XYZ pieceEnd = i == pieces.Count - 1 ? to : from + direction * (starts[i] + length);
                ((LocationCurve)pieces[i].Location).Curve = this.zleva ? Line.CreateBound(pieceStart, pieceEnd) : Line.CreateBound(pieceEnd, pieceStart);
            }
            Connector lastEnd = pieces.Last().ConnectorManager.Connectors.Cast<Connector>().OrderBy(c => c.Origin.DistanceTo(to)).First();
            foreach (Connector neighbour in neighbours)
            {
                farEnd.DisconnectFrom(neighbour);
                lastEnd.ConnectTo(neighbour);
            }
            transaction.Commit();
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
