/*
 * Splits each picked pipe or duct into two curves. For every pick, inside its own transaction,
 * JoinPoints objects are taken for both ends, and a modal DuctSplitterForm set up for the curve's
 * type is shown. Its split event writes the lengths and the zleva flag back into fields. Duplicate
 * creates a copy through a helper fabrication type named CopyType2DeleteMe and copies parameter
 * values onto it; the two curves are reset so they meet at a cut point, and the outside neighbours
 * are joined back to them. SplitMepCurves and GetJunction form a separate path that calls Split on
 * pipes.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.PanelDucts.DuctRenumber;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelDucts.DuctSplitter
{
    #region Using

    using Autodesk.Revit.Attributes;
    using ToolDescriptor;

    #endregion

    /// <summary>
    /// Manual transaction mode is needed because Execute opens its own Transaction, and Duplicate a
    /// SubTransaction, for each picked element.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    
    [Transaction(TransactionMode.Manual)]
    public class DuctSplitterCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Split lengths in millimetres, written by OnDuctSettingsFormSplit; they keep their last
        /// value, starting at 1, when a dialog closes without raising split or when no dialog is
        /// shown.
        /// </summary>
        private double delkaRect = 1;
        private double delkaRound = 1;
        private double delkaPipe = 1;
        /// <summary>
        /// When true, the original is moved along the line first and delkaRound sets the cut; also
        /// passed into each new dialog.
        /// </summary>
        private bool zleva = false;
        /// <summary>
        /// Passed into each dialog and read back from it, so one element's value becomes the next
        /// dialog's starting value.
        /// </summary>
        private int NCHM_Number = 0;

        /// <summary>
        /// Set by InitializeProperties; Duplicate reads Document and UIDocument from here.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;

        /// <summary>
        /// The work is passed as a delegate to LicenceValidate, whose Result is returned.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Common.Common.LicenceValidate(ref message, () =>
            {
                UIApplication = commandData.Application;
                InitializeProperties(UIApplication);
                // These captions are set through static members of the form type before any
                // instance exists, each given the active view's scale as its format argument.
                DuctSplitterForm.grpRectNumber.Text = string.Format(Localization.Potrubi_hranate_delka, UIDocument.ActiveView.Scale);
                DuctSplitterForm.grpRndNumber.Text = string.Format(Localization.Potrubi_kulate_delka, UIDocument.ActiveView.Scale);
                DuctSplitterForm.grpPipeNumber.Text = string.Format(Localization.Potrubi_pipe_delka, UIDocument.ActiveView.Scale);

                // Each picked curve gets its own transaction, so an exception rolls back only the
                // current one when the using block disposes it, while earlier picks stay
                // committed.
                foreach (Autodesk.Revit.DB.Reference r in UIDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, new MEPCurveSelection(), Localization.Potrubi_Rozdeleni))
                {
                    using (Transaction trans = new Transaction(Document))
                    {
                        trans.Start("Duct splitter");

                        MEPCurve el = (MEPCurve)Document.GetElement(r.ElementId);

                        JoinPoints jstart = new JoinPoints(el, true);
                        JoinPoints jend = new JoinPoints(el, false);

                        // An end whose joined owner is neither a Duct nor a Not_Connected is
                        // replaced by a JoinPoints on a new Not_Connected, so that end is not
                        // rejoined later; a pipe or a fitting there counts this way.
                        bool startIsDuct = jstart.Connectors.Owner is Duct;
                        if (startIsDuct == false && jstart.Connectors.Owner is Not_Connected == false)
                        {
                            jstart = new JoinPoints(new Not_Connected(), true);
                        }
                        bool endIsDuct = jend.Connectors.Owner is Duct;
                        if (endIsDuct == false && jend.Connectors.Owner is Not_Connected == false)
                        {
                            jend = new JoinPoints(new Not_Connected(), true);
                        }
                        // The dialog is built per element from both end checks, the flex-duct
                        // test, and the NCHM_Number and zleva left by the previous dialog.
                        DuctSplitterForm DuctSplitterForm = new DuctSplitterForm(startIsDuct, endIsDuct, el is FlexDuct, NCHM_Number, zleva);
                        DuctSplitterForm.split += OnDuctSettingsFormSplit;
                        // The tab is picked by the element's type: 0 for DuctType, 2 for PipeType,
                        // 1 for FlexDuctType. ShowDialog is modal, so the split below waits until
                        // the form closes; with any other type no dialog appears and the current
                        // field values are used.
                        if (Document.GetElement(el.GetTypeId()) is DuctType)
                        {
                            DuctSplitterForm.SetTabControlMode(0);
                            DuctSplitterForm.DuctSplitterSettingsControl1.SetRectSettingsVisible();
                            DuctSplitterForm.DuctSplitterSettingsControl1.Width = DuctSplitterForm.Grid1.ColumnDefinitions[0].Width.Value;
                            DuctSplitterForm.Duct = null;
                            DuctSplitterForm.DuctType = Document.GetElement(el.GetTypeId()) as DuctType;
                            DuctSplitterForm.ShowDialog();
                        }
                        else if (Document.GetElement(el.GetTypeId()) is PipeType)
                        {
                            DuctSplitterForm.SetTabControlMode(2);
                            DuctSplitterForm.DuctSplitterSettingsControl3.SetPipeSettingsVisible();
                            DuctSplitterForm.DuctSplitterSettingsControl3.Width = DuctSplitterForm.Grid1.ColumnDefinitions[2].Width.Value;
                            DuctSplitterForm.Pipe = null;
                            DuctSplitterForm.PipeType = Document.GetElement(el.GetTypeId()) as PipeType;
                            DuctSplitterForm.ShowDialog();
                        }
                        else if (Document.GetElement(el.GetTypeId()) is FlexDuctType)
                        {
                            DuctSplitterForm.SetTabControlMode(1);
                            DuctSplitterForm.DuctSplitterSettingsControl2.SetRoundSettingsVisible();
                            DuctSplitterForm.DuctSplitterSettingsControl2.Width = DuctSplitterForm.Grid1.ColumnDefinitions[1].Width.Value;
                            DuctSplitterForm.Duct = null;
                            DuctSplitterForm.DuctType = Document.GetElement(el.GetTypeId()) as DuctType;
                            DuctSplitterForm.ShowDialog();
                        }


                        // The edit scope opened here is committed before the transaction at the
                        // end of the block.
                        EditScope Scope = new EditScope(Document, "MEP element split");
                        Scope.Start();

                        // The copy's start level is set to invalid while the curves move, and set
                        // back to the picked element's level once the joins are made.
                        Element duplicat = Duplicate(el);
                        duplicat.get_Parameter(BuiltInParameter.RBS_START_LEVEL_PARAM).Set(ElementId.InvalidElementId);
                        LocationCurve location1 = (LocationCurve)duplicat.Location;
                        // Duplicate builds the copy from the original's end 1 to its end 0, so
                        // line runs the other way to the original; it must be a straight Line,
                        // since the cast gives null for any other curve.
                        Line line = location1.Curve as Line;
                        // Lengths from the dialog are in millimetres, and dividing by 304.8 gives
                        // feet; for example, 1000 mm / 304.8 = 3.28 ft.
                        // With zleva set, the original element is shifted along the line by the
                        // split length before the curves are reset.
                        if (zleva)
                            ElementTransformUtils.MoveElement(Document, el.Id, line.Direction * (CommandProxy.revitVersion >= 2016 && el is Pipe && Document.GetElement(el.GetTypeId()) is PipeType ? delkaPipe : delkaRect) / 304.8);
                        LocationCurve location2 = (LocationCurve)el.Location;
                        // The original keeps the start point and ends where the duplicate
                        // starts.
                        location2.Curve = Line.CreateBound(line.Origin, line.Evaluate(line.Length - (zleva ? delkaRound / 304.8 : (CommandProxy.revitVersion >= 2016 && el is Pipe && Document.GetElement(el.GetTypeId()) is PipeType ? delkaPipe / 304.8 : delkaRect / 304.8)), false));
                        // The copy runs from the cut to its own end 1. The cut sits at raw
                        // parameter Length minus the split length: delkaRound when zleva is set,
                        // delkaPipe for a Pipe with a PipeType when revitVersion is at least 2016,
                        // otherwise delkaRect. A 10 ft line with delkaRect 1000 mm cuts at about
                        // 10 - 3.281 = 6.719.
                        location1.Curve = Line.CreateBound(line.Evaluate(line.Length - (zleva ? delkaRound / 304.8 : (CommandProxy.revitVersion >= 2016 && el is Pipe && Document.GetElement(el.GetTypeId()) is PipeType ? delkaPipe / 304.8 : delkaRect / 304.8)), false), location1.Curve.GetEndPoint(1));

                        // The start neighbour is joined to the original's connector at the start
                        // point, and the end neighbour to the duplicate's connector at the far end,
                        // if that one is still free.
                        if (jstart.Connectors.Owner is Not_Connected == false)
                        {
                            // The original's connector nearest line.Origin is found by sorting on
                            // distance; with no connectors FirstOrDefault gives null.
                            Document.Create.NewConnectorJoin(((Connector)jstart.Connectors), el.ConnectorManager.Connectors.Cast<Connector>().OrderBy(x => x.Origin.DistanceTo(line.Origin)).FirstOrDefault());
                        }
                        // The copy's connector nearest its new end 1 is the one offered to the end
                        // neighbour.
                        Connector conn = ((MEPCurve)duplicat).ConnectorManager.Connectors.Cast<Connector>().OrderBy(x => x.Origin.DistanceTo(location1.Curve.GetEndPoint(1))).FirstOrDefault();
                        if (jend.Connectors.Owner is Not_Connected == false && conn.IsConnected == false)
                            Document.Create.NewConnectorJoin(((Connector)jend.Connectors), conn);
                        // Read from the picked element by its id after the move, restoring the
                        // level cleared on the copy earlier.
                        duplicat.get_Parameter(BuiltInParameter.RBS_START_LEVEL_PARAM).Set(Document.GetElement(r.ElementId).get_Parameter(BuiltInParameter.RBS_START_LEVEL_PARAM).AsElementId());
                        Scope.Commit();
                        trans.Commit();
                    }
                }
            });
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;

            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }


        /// <summary>
        /// Returns the largest length of the connectors' owners, the curve itself, in millimetres,
        /// where the length value is in feet and 1 ft equals 304.8 mm. Pipes and ducts alike.
        /// </summary>
        public double GetJunction(MEPCurve c)
        {
            double value = 0;

            foreach (Connector d in c.ConnectorManager.Connectors)
            {
                // A Not_Connected owner resets the running maximum to 0 and is skipped, so only
                // owners after the last such connector count; lengths 2 ft, then Not_Connected,
                // then 1 ft give 304.8 mm, not 609.6.
                if (d.Owner is Not_Connected)
                {
                    value = 0;
                    continue;
                }

                Types type;
                // ElementContainer casts the owner to MEPCurve and needs a connector on it; only
                // its length is used here.
                ElementContainer elementContainer = new ElementContainer(d.Owner, 0);
                type = elementContainer.Type;
                if (type.length * 304.8 > value)
                    value = type.length * 304.8;
            }    

            return value;
        }

        /// <summary>
        /// Copies the dialog's values into the fields; the sender must be a DuctSplitterForm for
        /// the casts to work.
        /// </summary>
        void OnDuctSettingsFormSplit(object sender, EventArgs e)
        {
            delkaRect = ((DuctSplitterForm)sender).deltaRect;
            delkaRound = ((DuctSplitterForm)sender).deltaRound;
            delkaPipe = ((DuctSplitterForm)sender).deltaPipe;
            zleva = ((DuctSplitterForm)sender).zleva;
            NCHM_Number = ((DuctSplitterForm)sender).NCHM_Number;
        }
        /// <summary>
        /// Each curve gets its GetJunction value and the signed length, negative when zleva is set,
        /// before SplitMepCurve is called.
        /// </summary>
        public void SplitMepCurves(List<MEPCurve> sel)
        {
            foreach (var d in sel)
            {        
                SplitMepCurve(d, GetJunction(d), zleva ? -delkaRect : delkaRect);
            }
        }

        /// <summary>
        /// The Split argument depends only on the exact value of spojka: 400, 300, 200, 160, 140,
        /// 125 and 100 each map to their own number, and every other value, fractions included,
        /// takes the default. d must be a Pipe, as the as-cast gives null for any other curve.
        /// </summary>
        public void SplitMepCurve(MEPCurve d, double spojka, double delka)
        {
            switch (spojka)
            {
                case 400:
                    (d as Pipe).Split(2115281);
                    break;
                case 300:
                    (d as Pipe).Split(2111186);
                    break;
                case 200:
                    (d as Pipe).Split(2105044);
                    break;
                case 160:
                    (d as Pipe).Split(2096852);
                    break;
                case 140:
                    (d as Pipe).Split(2092757);
                    break;
                case 125:
                    (d as Pipe).Split(2088662);
                    break;
                case 100:
                    (d as Pipe).Split(2082520);
                    break;
                default:
                    (d as Pipe).Split(2076380);
                    break;
            }
        }

        /// <summary>
        /// Runs inside a SubTransaction, so the caller must have a Transaction open. When no
        /// FabricationType named CopyType2DeleteMe exists, a temporary curve of the same kind is
        /// made between the original's ends and its type id passed to RenameFabricationType. The
        /// temporary curve is then deleted, and the returned element serves as the helper type.
        /// </summary>
        public Element Duplicate(Element origElement)
        {
            Element myElement;
            MEPCurve newElement;
            using (SubTransaction t = new SubTransaction(Document))
            {
                t.Start();
                Element myType = (from e in Document.DBElements().OfClass(typeof(FabricationType)) let fabType = (FabricationType)e where fabType.Name == "CopyType2DeleteMe" select fabType).FirstOrDefault();

                if (myType == null)
                {
                    MEPCurve original;
                    original = origElement is FlexDuct ? Document.Create.NewFlexDuct(Document.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0), origElement.get_Parameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble()) as MEPCurve : (origElement is Duct ? Document.Create.NewDuct(Document.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0), PartType.Transition) : Document.Create.NewPipe(Document.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0)));

                    myElement = Document.Create.RenameFabricationType(original.GetTypeId(), "CopyType2DeleteMe");

                    Document.Delete(original.Id);

                }
                else
                {
                    myElement = myType;
                }

                // Every other fabrication type carrying the helper name, apart from the helper
                // type in use, is gathered here and deleted.
                FilterRule fRule = ParameterFilterRuleFactory.CreateNotEqualsRule(new ElementId(BuiltInParameter.ALL_MODEL_TYPE_NAME), myElement.Name, false);

                ElementParameterFilter fFilter = new ElementParameterFilter(new List<FilterRule> { fRule, ParameterFilterRuleFactory.CreateContainsRule(new ElementId(BuiltInParameter.ALL_MODEL_TYPE_NAME), "CopyType2DeleteMe", false) });

                List<ElementId> ids = new List<ElementId>();

                foreach (Element el in new FilteredElementCollector(Document).OfClass(typeof(FabricationType)).WherePasses(fFilter))
                {
                    ids.Add(el.Id);
                }

                Document.Delete(ids);

                // The copy is created from the original's end 1 to its end 0 and is of the same
                // kind: a FlexDuct with the original's diameter, a Duct, or a Pipe for anything
                // else.
                newElement = origElement is FlexDuct ? Document.Create.NewFlexDuct(Document.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0), origElement.get_Parameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble()) as MEPCurve : (origElement is Duct ? Document.Create.NewDuct(UIDocument.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0), PartType.Transition) : Document.Create.NewPipe(Document.ActiveView, origElement.LocationCurve().GetEndPoint(1), origElement.LocationCurve().GetEndPoint(0)));

                newElement.ChangeTypeId(myElement.Id);

                // Diameter is set straight from the original's double value; every other parameter
                // goes to CopyParameterValue with the original's parameter of the same id.
                foreach (Parameter p in newElement.Parameters)
                {
                    if (p.Id != new ElementId(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM))
                    {
                        CopyParameterValue(p, origElement.get_Parameter(p.Id));
                    }
                    else
                    {
                        p.Set(origElement.get_Parameter(p.Id).AsDouble());
                    }

                }

                // The delete is repeated after the parameter copy, limited to ids the document
                // still resolves.
                Document.Delete(ids.Where(x => Document.GetElement(x) != null).ToList());
                t.Commit();
            }
            return newElement;
        }
    }

    /// <summary>
    /// Plain holder of a point, two elements and a connector.
    /// </summary>
    public class Joins
    {
        public XYZ Point;
        public Element Element;
        public Element Duct;

        public Connector Connector;
    }
}
