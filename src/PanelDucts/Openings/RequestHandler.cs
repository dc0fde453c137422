/*
 * Runs queued opening requests inside Revit's external-event context, and also holds door-flipping
 * helpers. Execute reads the pending request object and starts one transaction on the active
 * document. It passes either the single ActionID, or every listed action for each part that
 * SeparateProstup splits from pd, to makeAction. It then copies a spreadsheet template to a target
 * path or, when data is a notes collection, builds a report from a template project. While the
 * static isFamilyLoaded flag is false it loads two family sizes, then commits. Progress controls
 * are updated through their dispatcher at each stage and end at Maximum.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Helpers;


namespace RevitTools.PanelDucts.Openings
{
    public partial class RequestHandler : IExternalEventHandler
    {
        /// <summary>
        /// Exposed through the Request property so code outside the handler can set the work before
        /// Execute reads it with Take.
        /// </summary>
        private Request m_request = new Request();
        /// <summary>
        /// Static, so it is shared by every handler instance. It starts true; while false, Execute
        /// loads the two OTV sizes and sets it back to true, so they load once until something
        /// clears it again.
        /// </summary>
        public static bool isFamilyLoaded = true;

        public Request Request
        {
            get { return m_request; }
        }

        /// <summary>
        /// Returns the fixed name that Revit uses to identify this handler.
        /// </summary>
        public String GetName()
        {
            return "External Event Sample";
        }

        /// <summary>
        /// Revit calls this with a valid API context, which is why document changes happen here.
        /// The WPF progress controls belong to their own thread, so they are only touched through
        /// Dispatcher.Invoke.
        /// </summary>
        public void Execute(UIApplication uiapp)
        {
            try
            {
                RequestObject ro = m_request.Take();
                ActionID actionID = ro.ActionID;
                object Data = ro.data;
                UIDocument uidoc = uiapp.ActiveUIDocument;
                Document doc = uidoc.Document;
                // One transaction wraps every action and the family loading below; a switch to the
                // report template commits it and starts it again. An exception skips Commit and
                // the catch only prints the stack trace.
                Transaction trans = new Transaction(doc, "Event Request Handle");
                trans.Start();

                // An empty ActionIDs list means one action on the whole pd detail. Otherwise pd is
                // split and every listed action runs against each part.
                if (ro.ActionIDs.Count == 0)
                {
                    this.makeAction(actionID, uidoc, trans, Data, ro.pd, ro);
                }
                else
                {
                    int ii = 0;
                    List<ProstupDetail> lpd = ro.pd.SeparateProstup();
                    // Maximum is one more than the number of parts, so the bar stays below full
                    // until the final step. For example, 4 parts give Maximum 5; one action per
                    // part moves the value to 4, and the end of Execute sets 5.
                    ro.progressBar.Maximum = lpd.Count + 1.0;
                    // Where(p => true) keeps every part, so the loop visits all of lpd in order.
                    foreach (var pdD in lpd.Where(p => true))
                    {
                        foreach (var a in ro.ActionIDs)
                        {
                            // ii counts every action on every part, and the bar moves on its owner
                            // thread before each action runs.
                            ro.progressBar.Dispatcher.Invoke(new Func<double>(() =>
                            {
                                ro.progressBar.Value = ++ii;
                                return 0;
                            }));
                            
                            // Each part is passed as the detail, while Data and ro stay the same
                            // for all calls.
                            this.makeAction(a, uidoc, trans, Data, pdD, ro);
                        }
                    }
                }

                string sourceFile;
                string targetFile;
                // The template choice depends only on ActionID, not on the ActionIDs list:
                // showOpenings uses the CSV template and every other action uses the Excel one.
                if (actionID == ActionID.showOpenings)
                {
                    sourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProstupCSV.csv");
                }
                else
                {
                    sourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProstupExcel.xlsx");
                }


                // A string in data is a target path, and the template is copied there only when no
                // file exists yet.
                if (ro.data is String)
                {
                    targetFile = ro.data as String;
                    // Actions have already run by this point, so a file that showOpenings just
                    // wrote at this path is kept and not replaced by the template.
                    if (!File.Exists(targetFile))
                        File.Copy(sourceFile, targetFile, true);
                }
                else
                {
                    // A notes collection as data starts the report path, and it runs even after
                    // the ActionIDs loop above.
                    if (ro.data is ObservableCollectionBase<Comments>)
                    {
                        ro.progressBar.Dispatcher.Invoke(new Func<double>(() =>
                        {
                            ro.progressBar.Value = ro.progressBar.Maximum - 1;
                            return 0;
                        }));

                        SchemaProstup s = new SchemaProstup();
                        // The notes come from the active view of the working document, not from
                        // data; data only selects this branch.
                        var v = s.readInformation(doc.ActiveView);

                        // If the view holds no notes, nothing is exported and the original
                        // transaction stays open for the steps below.
                        if (v is ObservableCollectionBase<Comments>)
                        {
                            // Committed before the template is opened and activated, so the
                            // changes made so far are kept when the active document changes.
                            trans.Commit();
                            UIDocument uidocRTE = uiapp.OpenAndActivateDocument(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixsato_Prostup.rte"));

                            var docRTE = uidocRTE.Document;
                            Transaction transRTE = new Transaction(docRTE, "Load Family");

                            // Family loading and note writing are committed as two separate steps
                            // on the template document.
                            transRTE.Start();
                            this.loadFamily(docRTE);
                            transRTE.Commit();

                            transRTE = new Transaction(docRTE, "Adding Project Information");
                            transRTE.Start();

                            s.addInformation(docRTE.ActiveView, v);

                            transRTE.Commit();

                            DWGExportOptions deo = new DWGExportOptions();
                            List<ElementId> vs = new List<ElementId>();
                            vs.Add(docRTE.ActiveView.Id);
                            // Only the template's active view is exported, as Prostup.dwg in the
                            // add-in's base directory.
                            docRTE.Export(AppDomain.CurrentDomain.BaseDirectory, "Prostup.dwg", vs, deo);

                            TextInHTML h = new TextInHTML();
                            // The HTML report receives the notes list and the undivided pd, even
                            // when pd was split above.
                            h.Execute(uiapp, (List<Comments>)v, ro.pd);
                            // The working document is reactivated by its path and a fresh
                            // transaction is started on it, so the family loading and the final
                            // Commit below apply to it again.
                            uidoc = uiapp.OpenAndActivateDocument(doc.PathName);
                            trans = new Transaction(doc, "Event Request Handle");
                            trans.Start();
                        }

                    }
                    else
                    {
                        // Data that is neither a path nor a notes collection resets the bar to
                        // zero and sets the label's zero state; the next step then moves the bar
                        // to Maximum - 1.
                        ro.progressBar.Dispatcher.Invoke(new Func<double>(() =>
                        {
                            ro.progressBar.Value = 0;
                            ro.progressLabel.Content = "progressCondition=Zero";
                            return 0;
                        }));
                    }
                }
                ro.progressBar.Dispatcher.Invoke(new Func<double>(() =>
                {
                    ro.progressBar.Value = ro.progressBar.Maximum - 1;
                    return 0;
                }));

                // Both sizes come from the same family file and load inside the handler's
                // transaction, so they are committed together with the actions.
                if (RequestHandler.isFamilyLoaded == false)
                {
                    doc.LoadFamilySymbol(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ApplicationConstants.OTV_FAMILY), "500x500");
                    doc.LoadFamilySymbol(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ApplicationConstants.OTV_FAMILY), "600x600");
                    RequestHandler.isFamilyLoaded = true;

                }




                // Commits the actions and the loaded sizes together; the bar is set to full only
                // when this line is reached without an exception.
                trans.Commit();

                ro.progressBar.Dispatcher.Invoke(new Func<double>(() =>
                {
                    ro.progressBar.Value = ro.progressBar.Maximum;
                    ro.progressLabel.Content = "progressCondition=Full";
                    return 0;
                }));
            }
            catch (Exception exc)
            {
                Debug.Print(exc.StackTrace);
            }
        }

        /// <summary>
        /// Runs one action against one detail. Most cases ignore trans; makeProtocolHtml commits it
        /// and starts it again, so the caller's transaction is open when this returns.
        /// </summary>
        public void makeAction(ActionID actionID, UIDocument uidoc, Transaction trans, object Data, ProstupDetail roPD, RequestObject ro)
        {


            switch (actionID)
            {
                case ActionID.addOpenings:
                    CommonEventMethods.addProstup(uidoc.Document, roPD);
                    break;

                case ActionID.selectOpenings:
                    CommonEventMethods.selectProstup(uidoc, roPD);
                    break;

                case ActionID.deleteOpenings:
                    CommonEventMethods.deleteProstup(uidoc.Document, roPD);
                    break;

                // Reads every opening from the document and writes them as semicolon-separated CSV
                // to the path in Data, then offers to save a second copy elsewhere.
                case ActionID.showOpenings:
                    ProstupContainer pc = new ProstupContainer();
                    var lpde = pc.LoadProstup(uidoc.Document);
                    using (StreamWriter wr = new System.IO.StreamWriter(Data.ToString(), false, System.Text.Encoding.UTF8))
                    {
                        // The header and the row builder below must keep the same order of 16
                        // columns. Each row also ends with an extra semicolon.
                        wr.WriteLine("Object ID;Mark;Prostup Type;Is Whole;Hole Positon X;Hole Positon Y;NP Level;Hole Position Z;Cat.1;Size Width;Size Height;System Type;System Classification;Comments;Check Status;Contractor");
                        foreach (var pde in lpde)
                        {
                            string s = $"{pde.ConstructionELement};" +
                                $"{pde.Mark};" +
                                $"{pde.PT};" +
                                $"{pde.IsWhole};" +
                                $"{pde.HolePoint.X / 3.28084};" +
                                $"{pde.HolePoint.Y / 3.28084};" +
                                $"{pde.Level};" +
                                $"{pde.HolePoint.Z / 3.28084};" +
                                $"{pde.Cat};" +
                                $"{pde.Width};" +
                                $"{pde.Height};" +
                                $"{pde.ST};" +
                                $"{pde.SC};" +
                                $"{pde.Comment};" +
                                $"{pde.Check};" +
                                $"{pde.Contractor};";
                            wr.WriteLine(s);
                        }
                        wr.Close();
                    }

                    // The dialog starts at the Data path. OK writes the same header and rows to
                    // the chosen file, replacing its contents.
                    using (var d = new System.Windows.Forms.SaveFileDialog())
                    {
                        d.FileName = Data.ToString();
                        d.Title = "Save CSV File";

                        d.Filter = "CSV File|*.csv";
                        if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            using (StreamWriter wr = new System.IO.StreamWriter(d.FileName, false, System.Text.Encoding.UTF8))
                            {
                                wr.WriteLine("Object ID;Mark;Prostup Type;Is Whole;Hole Positon X;Hole Positon Y;NP Level;Hole Position Z;Cat.1;Size Width;Size Height;System Type;System Classification;Comments;Check Status;Contractor");
                                foreach (var pde in lpde)
                                {
                                    string s = $"{pde.ConstructionELement};" +
                                        $"{pde.Mark};" +
                                        $"{pde.PT};" +
                                        $"{pde.IsWhole};" +
                                        $"{pde.HolePoint.X / 3.28084};" +
                                        $"{pde.HolePoint.Y / 3.28084};" +
                                        $"{pde.Level};" +
                                        $"{pde.HolePoint.Z / 3.28084};" +
                                        $"{pde.Cat};" +
                                        $"{pde.Width};" +
                                        $"{pde.Height};" +
                                        $"{pde.ST};" +
                                        $"{pde.SC};" +
                                        $"{pde.Comment};" +
                                        $"{pde.Check};" +
                                        $"{pde.Contractor};";
                                    wr.WriteLine(s);
                                }

                                wr.Close();
                            }
                        }
                        else
                        {
                            // Cancel leaves the first file in place and only appends an empty line
                            // to it.
                            using (StreamWriter wr = new System.IO.StreamWriter(Data.ToString(), true, System.Text.Encoding.UTF8))
                            {
                                wr.WriteLine("");
                                wr.Close();
                            }
                        }
                    }
                    break;

                case ActionID.showOpeningsToExcel:

                    SchemaProstup excelSchema = new SchemaProstup();
                    // The cast on the next line throws if the view holds another type, while a
                    // null reading passes through as null.
                    var lpdee = excelSchema.readInformation(uidoc.Document.ActiveView);
                    ProstupExcel.UpdateProstupExcel(Data.ToString(), (ObservableCollectionBase<Comments>)lpdee);
                    break;

                // Builds only the HTML report from the view's notes; the template and the DWG
                // export are not involved.
                case ActionID.makeReport:
                    SchemaProstup reportSchema = new SchemaProstup();
                    var v = reportSchema.readInformation(uidoc.Document.ActiveView);
                    if (v is ObservableCollectionBase<Comments>)
                    {
                        TextInHTML h = new TextInHTML();
                        h.Execute(uidoc.Application, (List<Comments>)v, ro.pd);
                    }
                    break;

                // Runs the same template, DWG and HTML steps as Execute's notes branch, but as an
                // action: the incoming transaction is committed first and restarted at the end.
                case ActionID.makeProtocolHtml:

                    SchemaProstup protocolSchema = new SchemaProstup();
                    var lpdP = protocolSchema.readInformation(uidoc.Document.ActiveView);
                    if (lpdP is ObservableCollectionBase<Comments>)
                    {
                        // outerTrans keeps the caller's transaction because trans is reassigned to
                        // the template's transactions below. Restarting it at the end is what
                        // leaves Execute an open transaction to commit.
                        Transaction outerTrans = trans;
                        outerTrans.Commit();
                        UIDocument uidocRTE = uidoc.Application.OpenAndActivateDocument(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixsato_Prostup.rte"));

                        var docRTE = uidocRTE.Document;

                        trans = new Transaction(docRTE, "Load Family");

                        trans.Start();
                        this.loadFamily(docRTE);
                        trans.Commit();

                        trans = new Transaction(docRTE, "Adding Project Information");
                        trans.Start();

                        protocolSchema.addInformation(docRTE.ActiveView, lpdP);

                        trans.Commit();

                        DWGExportOptions deo = new DWGExportOptions();


                        List<ElementId> vs = new List<ElementId>();
                        vs.Add(docRTE.ActiveView.Id);
                        docRTE.Export(AppDomain.CurrentDomain.BaseDirectory, "Prostup.dwg", vs, deo);

                        TextInHTML h = new TextInHTML();
                        h.Execute(uidoc.Application, (List<Comments>)lpdP, ro.pd);

                        // Reactivates the working document by its path. uidoc is the parameter
                        // here, so the caller's own UIDocument variable is not changed.
                        uidoc = uidoc.Application.OpenAndActivateDocument(uidoc.Document.PathName);
                        outerTrans.Start();

                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads Prostup.rfa from Resources\Families under the folder that sFolderTools.Fold.Get
        /// derives from the assembly location, then deletes each of its types that resolves to a
        /// FamilySymbol. Errors are only printed, and callers run it inside an open transaction.
        /// </summary>
        public void loadFamily(Document doc)
        {
            try
            {

                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                string folder = sFolderTools.Fold.Get(assemblyPath);
                string sPath = Path.Combine(folder, @"Resources\Families\Prostup.rfa");
                Family family;
                doc.LoadFamily(sPath, out family);

                // The type deletion runs only when LoadFamily returned a family.
                if (family != null)
                {
                    foreach (ElementId id in family.GetFamilySymbolIds())
                    {
                        FamilySymbol familySymbol = doc.GetElement(id) as FamilySymbol;
                        if (familySymbol != null)
                        {
                            doc.Delete(id);
                        }
                    }
                }


            }
            catch (Exception exc)
            {
                Debug.Print(exc.Message);
            }
        }


        /// <summary>
        /// Applies one DoorOperation to the selected family instances as two transactions, merged
        /// by Assimilate into a single undo step. Elements that are not family instances are
        /// skipped, and selected instances with different hosts make it return before any change.
        /// </summary>
        private void ModifySelectedDoors(UIApplication uiapp, string text, DoorOperation operation)
        {
            var instances = new List<FamilyInstance>();
            var data = uiapp.ActiveUIDocument.Selection.GetElementIds();
            ElementId wallId = null;

            foreach (var d in data)
            {
                var e = uiapp.ActiveUIDocument.Document.GetElement(d) as FamilyInstance;
                if (e == null)
                    continue;
                if (wallId == null)
                {
                    wallId = e.Host.Id;
                }
                else
                {
                    if (wallId != e.Host.Id)
                        return;
                }
                instances.Add(e);
            }

            using (TransactionGroup group = new TransactionGroup(uiapp.ActiveUIDocument.Document, "Flip Doors"))
            {
                group.Start();

                using (Transaction trans = new Transaction(uiapp.ActiveUIDocument.Document, text))
                {
                    trans.Start();
                    switch (operation)
                    {
                        // FlipHand and FlipFace both toggle both parameters through
                        // FlipHandAndFace.
                        case DoorOperation.FlipHand:
                        case DoorOperation.FlipFace:
                            foreach (var e in instances)
                            {
                                FlipHandAndFace(e);
                            }
                            break;

                        case DoorOperation.MakeLeft:
                            foreach (var e in instances)
                            {
                                MakeLeft(e);
                            }
                            break;

                        case DoorOperation.MakeRight:
                            foreach (var e in instances)
                            {
                                MakeRight(e);
                            }
                            break;

                        case DoorOperation.TurnIn:
                            foreach (var e in instances)
                            {
                                TurnIn(e);
                            }
                            break;

                        case DoorOperation.TurnOut:
                            foreach (var e in instances)
                            {
                                TurnOut(e);
                            }
                            break;

                        default:
                            break;
                    }

                    trans.Commit();
                }

                using (Transaction trans = new Transaction(uiapp.ActiveUIDocument.Document, text))
                {
                    trans.Start();

                    // A second pass turns every instance that is both RIGHT and FLIP FACING into a
                    // left one, except after MakeRight or a flip. LookupParameter returns null when the family has no such
                    // parameter, which throws here.
                    foreach (var e in instances)
                    {
                        if (operation != DoorOperation.MakeRight && operation != DoorOperation.FlipHand && operation != DoorOperation.FlipFace && e.LookupParameter("RIGHT").AsInteger() == 1 && e.LookupParameter("FLIP FACING").AsInteger() == 1)
                        {
                            MakeLeft(e);
                        }
                    }

                    trans.Commit();
                }
                group.Assimilate();
            }
        }

        /// <summary>
        /// Toggles RIGHT and FLIP FACING independently: 0 becomes 1 and any other value becomes 0.
        /// For example, RIGHT 1 with FLIP FACING 0 ends as RIGHT 0 with FLIP FACING 1.
        /// </summary>
        private void FlipHandAndFace(FamilyInstance e)
        {
            var param = e.LookupParameter("RIGHT");

            if (param.AsInteger() == 0)
            {
                param.Set(1);
            }
            else
            {
                param.Set(0);
            }

            param = e.LookupParameter("FLIP FACING");
            if (param.AsInteger() == 0)
            {
                param.Set(1);
            }
            else
            {
                param.Set(0);
            }
        }

        /// <summary>
        /// Acts only on an instance with RIGHT = 1: RIGHT becomes 0 and FLIP FACING is cleared as
        /// well. An instance already at RIGHT 0 keeps its FLIP FACING value.
        /// </summary>
        private static void MakeLeft(FamilyInstance e)
        {
            var param = e.LookupParameter("RIGHT");
            if (param.AsInteger() == 1)
            {
                param.Set(0);

                param = e.LookupParameter("FLIP FACING");
                if (param.AsInteger() == 1)
                {
                    param.Set(0);
                }
            }
        }

        /// <summary>
        /// Mirror of MakeLeft. Only an instance with RIGHT = 0 changes, with both RIGHT and FLIP
        /// FACING set to 1; RIGHT 1 leaves FLIP FACING as it is.
        /// </summary>
        private void MakeRight(FamilyInstance e)
        {
            var param = e.LookupParameter("RIGHT");
            if (param.AsInteger() == 0)
            {
                param.Set(1);

                param = e.LookupParameter("FLIP FACING");
                if (param.AsInteger() == 0)
                {
                    param.Set(1);
                }
            }
        }

        /// <summary>
        /// Clears FLIP FACING when it is 1 and leaves RIGHT alone.
        /// </summary>
        private void TurnIn(FamilyInstance e)
        {
            var param = e.LookupParameter("FLIP FACING");

            if (param.AsInteger() == 1)
            {
                param.Set(0);
            }
        }

        /// <summary>
        /// Sets FLIP FACING to 1 only when it is 0, so any other value is kept.
        /// </summary>
        private void TurnOut(FamilyInstance e)
        {
            var param = e.LookupParameter("FLIP FACING");

            if (param.AsInteger() == 0)
            {
                param.Set(1);
            }
        }
    }
}
