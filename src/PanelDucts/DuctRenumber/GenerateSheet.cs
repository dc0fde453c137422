/*
 * Runs a modeless selection-and-preview session over MEP curves in Revit. Start stores the
 * application, active document and active view in static fields, creates an external event around
 * a RequestHandler, and shows one DuctRenumberForm, or brings the open one forward. When the form
 * raises ElementSelect, the current Revit selection is copied into SelectedElements. If the first
 * selected element is in the "Display" category, the selection is swapped for the curves of a
 * viewport's view, then handed back to the form for a preview. The other helpers walk connector
 * references into the shared static lists trubky and visitedCurves, and summarise curves as Types
 * records through ElementContainer. MakeRequest stores a RequestId and raises the event, and Revit
 * then calls Execute, which closes the form and clears Form so a later Start opens a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Mechanical;

namespace RevitTools.PanelDucts.DuctRenumber
{
    #region GenerateSheet

    /// <summary>
    /// Keeps every piece of session state in static members, so values survive between the form's
    /// callbacks and between runs of the command until RegenerateProperties or a new selection
    /// replaces them.
    /// </summary>
    public class GenerateSheet
    {
        /// <summary>
        /// Filled by InitializeProperties from the application passed to Start; the other members
        /// read the document and view only from here, so Start has to run first.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static Autodesk.Revit.DB.View ActiveView;

        /// <summary>
        /// System type id recorded by CreateDictionary from the first curve it handles; once set, a
        /// curve with a different system type id ends that loop.
        /// </summary>
        private static ElementId systemType = null;
        /// <summary>
        /// Direction id chosen by CreateDictionary from the system type id and, for one system
        /// type, from the view direction.
        /// </summary>
        private static ElementId selectedDirection = null;
        private static ElementId mc = null;
        /// <summary>
        /// Curve ids found by the walk in GetMEPCurves; CreateDictionary sorts it in place, removes
        /// section ids from it and appends the selected curve, and ids from earlier selected curves
        /// stay in it for later ones.
        /// </summary>
        private static List<ElementId> trubky = new List<ElementId>();
        /// <summary>
        /// Ids the walk has already entered; HashSet.Add returns false for an id already present,
        /// which is what stops GetMEPCurves going round a loop in the network.
        /// </summary>
        private static HashSet<ElementId> visitedCurves = new HashSet<ElementId>();

        /// <summary>
        /// Number of ids left in the selection after FilterOutAnnotation; passed along to each
        /// ElementContainer and reset to 0 by RegenerateProperties.
        /// </summary>
        private static int DuctRenumberIndex;
        /// <summary>
        /// Set to true once a selection has been filtered; only RegenerateProperties sets it back.
        /// </summary>
        private static bool Selection = false;

        /// <summary>
        /// Rebuilt from Revit's selection on every ElementSelect; GetConnectedElements and
        /// CreateDictionary test membership in it, so it also shapes the network walk.
        /// </summary>
        public static List<ElementId> SelectedElements = new List<ElementId>();
        public static ElementId First;

        public static Dictionary<CheckBox, BuiltInCategory> CategoryFilter;
        /// <summary>
        /// The one open form, or null; GetSelectionViaForm reuses it when set, and
        /// RequestHandler.Execute closes it and sets it back to null.
        /// </summary>
        public static DuctRenumberForm Form;

        #region Properties

        /// <summary>
        /// Created together in Start; raising the event makes Revit call the handler's Execute in a
        /// context where the API may be used, which code run from the modeless form cannot do
        /// directly.
        /// </summary>
        private static ExternalEvent ExternalEvent;
        private static RequestHandler RequestHandler;

        #endregion

        #region Methods

        /// <summary>
        /// Entry point used by the command: fills the static document fields, makes a new handler
        /// and external event on every call, then opens or reactivates the form.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {

            #region Properties

            // Has to come before the form is shown, since the form's callbacks read UIDocument and
            // ActiveView.
            InitializeProperties(uiApplication);

            RequestHandler = new RequestHandler();
            ExternalEvent = ExternalEvent.Create(RequestHandler);

            #endregion
            
            GetSelectionViaForm();
        }

        /// <summary>
        /// Captures the document and view active at the moment Start runs; switching views in Revit
        /// later does not update ActiveView until Start runs again.
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = UIDocument.ActiveView;
        }
         
        /// <summary>
        /// Keeps a single modeless form: while Form is set, a second call only activates the
        /// existing window.
        /// </summary>
        public static void GetSelectionViaForm()
        {
            if (Form != null)
            {
                Form.Activate();
                return;
            }

            Form = new DuctRenumberForm();
            // The handler is attached before Show, so an ElementSelect from the new window always
            // reaches it.
            Form.ElementSelect += OnDuctRenumberFormElementSelect;

            // Show is modeless and returns at once, so Revit stays usable and the user selects
            // elements there before asking the form to read them.
            Form.Show();

        }

        /// <summary>
        /// Called from the form's ElementSelect event; with nothing selected in Revit it returns
        /// and leaves the form as it was.
        /// </summary>
        public static void OnDuctRenumberFormElementSelect()
        {
            if (GetSelection() == false)
                return;

            // SelectedElements is already filtered here, so the form receives either the user's
            // own ids or the curves of a viewport's view.
            Form.SetSelectedElements(SelectedElements);

            Form.Hide();
            Form.ShowPreview();
            Form.Show();
        }


        /// <summary>
        /// Walks the network recursively; an id already in the list or already walked is skipped,
        /// which stops loops in the network.
        /// </summary>
        private static List<ElementId> GetMEPCurves(Element mc)
        {
            // The element must be an MEPCurve, as the cast requires; each of its connectors is
            // visited in turn.
            ConnectorSetIterator csi = ((MEPCurve)mc).ConnectorManager.Connectors.ForwardIterator();
            csi.Reset();
            while (csi.MoveNext())
            {                
                var conn = (Connector)csi.Current;

                ////check if it's connected
                foreach (var i in GetConnectedElements(mc, ConnectorType.End, conn.Origin))
                {
                    // Skips ids already collected and, through Add, records each new id as walked
                    // before descending, so a closed loop of curves is entered only once.
                    if (trubky.Contains(i) || !visitedCurves.Add(i))
                    continue;
                        
                    // Only ids passing the view's DisciplineAndPhaseFilterPasses check are kept,
                    // yet the walk below still goes through the rest, so a failing curve can lead
                    // on to passing ones.
                    if (ActiveView.DisciplineAndPhaseFilterPasses(new ElementContainer(Document.GetElement(i), DuctRenumberIndex).Type))
                        trubky.Add(i);

                    // Recurses depth first; the call depth grows with the length of the connected
                    // chain.
                    GetMEPCurves(Document.GetElement(i));
                }

            }
            // Returns the static list itself, so the caller and later walks share one list object.
            return trubky;
        }

        /// <summary>
        /// Chooses which end of elWorking counts as its start, depending on whether elPrev and
        /// elNext have any connector within 300.0 internal length units of the matching connector
        /// of elWorking.
        /// </summary>
        private static XYZ GetStartPoint(Element elWorking, Element elNext, Element elPrev)
        {
            // Starts as an empty list so that, with no elPrev, the Count tests below see zero
            // instead of a null.
            IList<Connector> connectorsPrev = new List<Connector>();
            // Keeps those of elPrev's connectors lying within 300.0 of the connector of elWorking
            // picked by the inner First; the elNext list below does the same against end 0.
            if (elPrev != null)
                connectorsPrev = ((MEPCurve)elPrev).ConnectorManager.Connectors.Cast<Connector>().Where(cn => cn.Origin.DistanceTo(((MEPCurve)elWorking).ConnectorManager.Connectors.Cast<Connector>().First(cnn => cnn.Origin != ((LocationCurve)elWorking.Location).Curve.GetEndPoint(1)).Origin) < 300.0).ToList();

            IList<Connector> connectorsNext = new List<Connector>();
            if (elNext != null)
                connectorsNext = ((MEPCurve)elNext).ConnectorManager.Connectors.Cast<Connector>().Where(cn => cn.Origin.DistanceTo(((MEPCurve)elWorking).ConnectorManager.Connectors.Cast<Connector>().First(cnn => cnn.Origin != ((LocationCurve)elWorking.Location).Curve.GetEndPoint(0)).Origin) < 300.0).ToList();

            XYZ startPoint;
            // Because && binds tighter than ||, the left group is true whenever connectorsPrev is
            // empty, which includes elPrev being null; so a curve with only its next neighbour
            // joined starts at end 0.
            if ((elPrev != null && connectorsPrev == null || connectorsPrev.Count == 0) && (elNext != null && connectorsNext != null && connectorsNext.Count > 0))
            {
                startPoint = ((LocationCurve)elWorking.Location).Curve.GetEndPoint(0);
            }
            else if ((elPrev != null && connectorsPrev != null && connectorsPrev.Count > 0) && (elNext == null || connectorsNext == null || connectorsNext.Count == 0))
            {
                // Reached when only the previous neighbour is joined: the curve is taken to start
                // at end 1.
                startPoint = ((LocationCurve)elWorking.Location).Curve.GetEndPoint(1);
            }
            else
            {
                // Both or neither neighbour joined: the end of elWorking nearer to elPrev's end 1
                // wins; with elPrev ending at (0,0,0) and elWorking from (1,0,0) to (10,0,0),
                // distances 1 and 10 pick end 0. This branch reads elPrev, so elPrev must not be
                // null here.
                startPoint = ((LocationCurve)elPrev.Location).Curve.GetEndPoint(1).DistanceTo(((LocationCurve)elWorking.Location).Curve.GetEndPoint(0)) < ((LocationCurve)elPrev.Location).Curve.GetEndPoint(1).DistanceTo(((LocationCurve)elWorking.Location).Curve.GetEndPoint(1)) ? ((LocationCurve)elWorking.Location).Curve.GetEndPoint(0) : ((LocationCurve)elWorking.Location).Curve.GetEndPoint(1);
            }

            return startPoint;
        }

        /// <summary>
        /// The conType and startPoint arguments are not read; the list is the owners of the
        /// connectors joined to this curve's connectors.
        /// </summary>
        private static List<ElementId> GetConnectedElements(Element el, ConnectorType conType, XYZ startPoint)
        {
            var set = ((MEPCurve)el).ConnectorManager.Connectors;

            var idset = new List<ElementId>();
            foreach (var c in set)
            {
                // For a curve in SelectedElements the loop breaks at the first connector with any
                // reference, and the connectors before it had none, so a selected curve always
                // yields an empty list; other curves yield every joined owner.
                if (((Connector)c).AllRefs.Size >= 1 && SelectedElements.Contains(el.Id))
                    break;

                // Every joined connector adds its owner's id with no removal of repeats, so an
                // owner joined through two connectors appears twice.
                foreach (Connector joined in ((Connector)c).AllRefs)
                    idset.Add(joined.Owner.Id);
            }

            return idset;
        }

        /// <summary>
        /// Replaces the map with a new one holding all four of the form's category boxes, checked
        /// or not; Form must be open, since its boxes are read.
        /// </summary>
        private static void FilterCheckedCategory(IEnumerable<CheckBox> checkedBoxes)
        {
            GenerateSheet.CategoryFilter = new Dictionary<CheckBox, BuiltInCategory>();
            GenerateSheet.CategoryFilter.Add(GenerateSheet.Form.Pipes, BuiltInCategory.OST_PipeCurves);
            GenerateSheet.CategoryFilter.Add(GenerateSheet.Form.FlexPipes, BuiltInCategory.OST_FlexPipeCurves);
            GenerateSheet.CategoryFilter.Add(GenerateSheet.Form.Ducts, BuiltInCategory.OST_DuctCurves);
            GenerateSheet.CategoryFilter.Add(GenerateSheet.Form.FlexDucts, BuiltInCategory.OST_FlexDuctCurves);
        }

        /// <summary>
        /// Returns the checked boxes in the fixed order Pipes, FlexPipes, Ducts, FlexDucts, or an
        /// empty list when none is checked.
        /// </summary>
        private static List<CheckBox> GetCheckedBoxes()
        {
            List<CheckBox> list = new List<CheckBox>();
            if (GenerateSheet.Form.Pipes.Checked)
                list.Add(GenerateSheet.Form.Pipes);
            if (GenerateSheet.Form.FlexPipes.Checked)
                list.Add(GenerateSheet.Form.FlexPipes);
            if (GenerateSheet.Form.Ducts.Checked)
                list.Add(GenerateSheet.Form.Ducts);
            if (GenerateSheet.Form.FlexDucts.Checked)
                list.Add(GenerateSheet.Form.FlexDucts);
            return list;
        }

        /// <summary>
        /// Replaces SelectedElements with a new list of Revit's current selection; on an empty
        /// selection it returns false before filtering, so DuctRenumberIndex and Selection keep
        /// their earlier values.
        /// </summary>
        private static bool GetSelection()
        {
            SelectedElements = new List<ElementId>(UIDocument.Selection.GetElementIds());
            if (SelectedElements.Count == 0)
                return false;
            FilterOutAnnotation(SelectedElements);
            return true;
        }

        /// <summary>
        /// Only the first id decides: when its element's category name is "Display", the list is
        /// emptied and refilled in place with the MEPCurves of a view, so the caller's list,
        /// SelectedElements, changes too; any other first element leaves the list untouched.
        /// </summary>
        private static void FilterOutAnnotation(List<ElementId> idElements)
        {

            List<Element> elments = new List<Element>();

            if (UIDocument.Document.GetElement(idElements.Where(p => true).First()).Category.Name == "Display")
            {

                var collector = new FilteredElementCollector(Document);

                var collectorOfType = collector.OfClass(typeof(Viewport));

                var collectorItem = collectorOfType.ToList();

                // Among viewports whose SheetId is the active view, takes the one whose Name
                // equals the first selected element's name and gets its view; First throws when no
                // viewport matches.
                var view = Document.GetElement((from Viewport e in collectorItem.Where(p => (p as Viewport).SheetId == ActiveView.Id) where e.Name == UIDocument.Document.GetElement(idElements.Where(p => true).First()).Name select e).First().ViewId);

                // A collector given a view id returns only elements visible in that view.
                var elems = new FilteredElementCollector(Document, view.Id);
                ElementClassFilter elemsFilter = new ElementClassFilter(typeof(MEPCurve));
                elems = elems.WherePasses(elemsFilter);

                foreach (Element e in elems)
                    elments.Add(e);

                // Clearing and refilling keeps the same list object, which is what lets the change
                // reach SelectedElements.
                idElements.Clear();

                foreach (Element e in elments)
                    idElements.Add(e.Id);
            }

            // Counted after any replacement, so with a "Display" element this is the number of
            // curves in that view.
            DuctRenumberIndex = idElements.Count();

            Selection = true;
        }
        

        /// <summary>
        /// For each selected curve in turn, it records the system type, picks a direction id, walks
        /// the network, sorts the found curves by distance, removes matching section ids and builds
        /// Types summaries into two lists. Afterwards it gathers the view's section elements,
        /// chosen by whether their Mark is empty.
        /// </summary>
        private static void CreateDictionary()
        {
            ICollection<Types> connectendMepCurve = new List<Types>();
            ICollection<Types> checkedMepCurves = new List<Types>();
            Element firstConnected;

            if (GenerateSheet.SelectedElements.Count() >= 1)
            {

                foreach (ElementId el in GenerateSheet.SelectedElements.Where(p => true))
                {
                    var element = Document.GetElement(el);
                    // Non-curve selections are skipped without ending the loop.
                    if (element is MEPCurve == false)
                        continue;
                    

                    // System type of the MEPSystem on the curve's first connector, or null when
                    // the curve has no connectors.
                    ElementId systemTypeID = (from Connector conn in ((MEPCurve)element).ConnectorManager.Connectors select conn).Count() > 0 ? (from Connector conn in ((MEPCurve)element).ConnectorManager.Connectors select conn).First().MEPSystem.GetTypeId() : null;

                    // After the first curve sets systemType, a curve whose system type id differs
                    // ends the whole loop, so the selected curves after it are not handled.
                    if (GenerateSheet.systemType != null && GenerateSheet.systemType != systemTypeID)
                        break;
                    else if (GenerateSheet.systemType == null && GenerateSheet.systemType != systemTypeID)
                    {
                        // On the first curve with a system type, systemType is read from the duct
                        // system-type parameter, falling back to the piping one when the duct
                        // parameter is missing or has no string value.
                        GenerateSheet.systemType = element.get_Parameter(BuiltInParameter.RBS_DUCT_CLASSIFICATION_SYSTEM_TYPE) == null || element.get_Parameter(BuiltInParameter.RBS_DUCT_CLASSIFICATION_SYSTEM_TYPE).AsString() == null ? element.get_Parameter(BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM).AsElementId() : element.get_Parameter(BuiltInParameter.RBS_DUCT_CLASSIFICATION_SYSTEM_TYPE).AsElementId();
                    }

                    // For this system type the direction depends on the signs of the view
                    // direction's X and Y: both positive, X positive with Y negative, and both
                    // negative each give their own id, and any other case, a zero component
                    // included, gives 308776.
                    if (systemTypeID.IntegerValue == 308771)
                    {
                        var trPoint = GenerateSheet.ActiveView.ViewDirection;
                        GenerateSheet.selectedDirection = trPoint.X > 0 && trPoint.Y > 0 ? new ElementId(308777) : (trPoint.X > 0 && trPoint.Y < 0 ? new ElementId(308778) : (trPoint.X < 0 && trPoint.Y < 0 ? new ElementId(308779) : new ElementId(308776)));
                    }
                    else
                    {
                        // Each arm of this chain, the fallback included, yields 308777, so every
                        // other system type gets that id.
                        GenerateSheet.selectedDirection = new ElementId(systemTypeID.IntegerValue == 308781 ? 308777 : (systemTypeID.IntegerValue == 308782 ? 308777 : (systemTypeID.IntegerValue == 308783 ? 308777 : (systemTypeID.IntegerValue == 308785 ? 308777 : 308777))));
                    }

                    
                    // Both calls get the same owners, since the point argument does not change
                    // GetConnectedElements' result; when firstcon is empty first is too and the
                    // fallback lands on el, so firstConnected always ends up as element itself.
                    var first = GenerateSheet.GetConnectedElements(element, ConnectorType.Logic, ((LocationCurve)element.Location).Curve.GetEndPoint(0));

                    var firstcon = GenerateSheet.GetConnectedElements(element, ConnectorType.Logic, ((LocationCurve)element.Location).Curve.GetEndPoint(1));
                    if (firstcon != null && firstcon.Count() >= 1)
                    {
                        firstConnected = element;
                    }
                    else
                    {
                        firstConnected = null;
                    }
                    if (firstConnected == null)
                        firstConnected = GenerateSheet.Document.GetElement((from p in first where !GenerateSheet.SelectedElements.Contains(p) select p).FirstOrDefault() ?? el);

                    // element comes from SelectedElements, and GetConnectedElements returns
                    // nothing for a selected curve, so this walk adds no ids; trubky keeps
                    // whatever earlier iterations left in it.
                    GenerateSheet.GetMEPCurves(element);

                    // Keys each curve by the distance from its end 0 to firstConnected's end 0 and
                    // orders by that key; keys 5.0 and 2.0 put the 2.0 curve first. Two curves at
                    // exactly the same distance make ToDictionary throw on the duplicate key.
                    var trubkySorted = GenerateSheet.trubky.ToDictionary(p => ((LocationCurve)GenerateSheet.Document.GetElement(p).Location).Curve.GetEndPoint(0).DistanceTo(((LocationCurve)firstConnected.Location).Curve.GetEndPoint(0)), p => GenerateSheet.Document.GetElement(p)).OrderBy(p => p.Key);
                    // Clearing and refilling keeps the one list object, now in sorted order.
                    GenerateSheet.trubky.Clear();
                    foreach (var dict in trubkySorted)
                        GenerateSheet.trubky.Add(dict.Value.Id);


                    // Not-equals rule comparing the system classification parameter with the
                    // system type id's text; section elements in the view that pass it have their
                    // ids taken out of trubky, and Remove does nothing for an absent id.
                    FilterRule fRule = ParameterFilterRuleFactory.CreateNotEqualsRule(new ElementId(BuiltInParameter.RBS_SYSTEM_CLASSIFICATION_PARAM), systemTypeID.ToString(), false);

                    ElementParameterFilter fFilter = new ElementParameterFilter(fRule);

                    foreach (Element ele in new FilteredElementCollector(GenerateSheet.Document, GenerateSheet.ActiveView.Id).OfCategory(BuiltInCategory.OST_Sections).WherePasses(fFilter))
                        GenerateSheet.trubky.Remove(ele.Id);

                    // Select is lazy and runs in the loop below, which finishes before el is
                    // appended, so connectendMepCurve gets the found curves without the selected
                    // one.
                    var trubkyDictionary = GenerateSheet.trubky.Select(p => new ElementContainer(GenerateSheet.Document.GetElement(p), GenerateSheet.DuctRenumberIndex).Type);

                    
                    foreach (Types mepcurve in trubkyDictionary)
                    {
                        connectendMepCurve.Add(mepcurve);
                    }

                    // The selected curve is added after the summaries above, so it reaches only
                    // checkedMepCurves.
                    GenerateSheet.trubky.Add(el);

                    // Orders by markID, where a Mark that is not a whole number became -1 and so
                    // comes first; marks "A", "3" and "1" sort as -1, 1, 3.
                    var trubkyDictionary2 = GenerateSheet.trubky.Select(p => new ElementContainer(GenerateSheet.Document.GetElement(p), GenerateSheet.DuctRenumberIndex).Type).OrderBy(p => p.markID);


                    foreach (Types mepcurve in trubkyDictionary2)
                    {
                        checkedMepCurves.Add(mepcurve);
                    }
                }

            }

            FilterRule markRule;

            // With any connected curve summarised, the section elements taken are those whose Mark
            // is not empty; with none, those whose Mark is empty.
            if (connectendMepCurve.Count >= 1)
                markRule = ParameterFilterRuleFactory.CreateNotEqualsRule(new ElementId(BuiltInParameter.ALL_MODEL_MARK), "", false);
            else
                markRule = ParameterFilterRuleFactory.CreateEqualsRule(new ElementId(BuiltInParameter.ALL_MODEL_MARK), "", false);

            ElementParameterFilter markFilter = new ElementParameterFilter(markRule);

            ICollection<Types> markedMepcurves = new List<Types>();

            foreach (Element section in new FilteredElementCollector(GenerateSheet.Document, GenerateSheet.ActiveView.Id).OfCategory(BuiltInCategory.OST_Sections).WherePasses(markFilter))
                markedMepcurves.Add(new ElementContainer(section, 0).Type);

            // Sorted by markID the same way, -1 first.
            markedMepcurves = markedMepcurves.OrderBy(p => p.markID).ToList();                      
        }

        /// <summary>
        /// Resets the shared state for a new session while keeping Form, the handler and the event;
        /// CategoryFilter.Clear needs FilterCheckedCategory to have built the map first, since the
        /// field starts out null.
        /// </summary>
        private static void RegenerateProperties()
        {
            GenerateSheet.mc = null;
            GenerateSheet.DuctRenumberIndex = 0;

            GenerateSheet.CategoryFilter.Clear();
            // Clears the list object that GetSelection last created.
            GenerateSheet.SelectedElements.Clear();
            GenerateSheet.First = null;
            GenerateSheet.systemType = null;

            GenerateSheet.selectedDirection  = null;
            GenerateSheet.mc                 = null;
            GenerateSheet.trubky.Clear();
            // Ids left in visitedCurves would make the next walk skip those curves, so it is
            // emptied with trubky.
            GenerateSheet.visitedCurves.Clear();
            GenerateSheet.Selection          = false;
        }

        /// <summary>
        /// Makes a new external event request
        /// </summary>
        public static void MakeRequest(RequestId request)
        {
            // Before Start has created a handler, the request is dropped without an error.
            if (RequestHandler != null)
            {
                // The request is stored before raising, because Execute reads it; Raise only
                // queues the event, and Execute runs later when Revit calls it.
                RequestHandler.Request.Make(request);
                ExternalEvent.Raise();
            }
        }

        #endregion

    }

    #endregion

    #region AllowElementsSelectionFilter

    /// <summary>
    /// Selection filter for Revit picking that admits elements by matching their category id
    /// against a list of ids.
    /// </summary>
    public class AllowElementsSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// Kept by reference, so later changes to the caller's list change the filter.
        /// </summary>
        private List<ElementId> AllowedElementIds;

        public AllowElementsSelectionFilter(List<ElementId> allowedId)
        {
            // Take in a forms allowed element ids, so the user can select only the selectable
            // category from the form.
            AllowedElementIds = allowedId;
        }

        /// <summary>
        /// An empty list admits everything. Otherwise each entry's text is parsed as a whole number
        /// and compared with the element's category id, so the list works as category ids; an entry
        /// whose text does not parse matches nothing.
        /// </summary>
        public bool AllowElement(Element elem)
        {

            int value = 0;
            if (AllowedElementIds.Count <= 0)
                return true;

            foreach (ElementId id in AllowedElementIds)
                if (int.TryParse(id.ToString(), out value))
                    if (elem.Category.Id.IntegerValue == value)
                        return true;
            return false;
        }

        /// <summary>
        /// References are never filtered; only whole elements are checked.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }

    #endregion

    #region EndConnector

    /// <summary>
    /// Plain summary filled by ElementContainer: width, height and connectorSize all take the first
    /// connector's size in whole millimetres, or 0 when there is no connector, while length stays
    /// in Revit's internal length unit.
    /// </summary>
    public class Types
    {
        public double width;
        public double height;
        public double length;
        public ElementId typeID;
        /// <summary>
        /// Mark parsed as a whole number, or -1 when the Mark text does not parse.
        /// </summary>
        public int markID;
        public double surfacearea;

        public List<Connector> connectorSet;
        public List<double> connectorWidth;
        public double connectorSize;
    }

    #endregion

    #region Mark
    /// <summary>
    /// Builds its Types summary in the constructor; the element must be an MEPCurve with a
    /// LocationCurve and at least one connector, since the casts and the surface-area read below
    /// rely on them.
    /// </summary>
    public class ElementContainer
    {
        public Types Type;

        public ElementContainer(Element element, int DuctRenumberIndex)
        {
            GetElementTypeProperties(element);
        }

        private void GetElementTypeProperties(Element element)
        {
            // Cast is lazy, so the connector set is enumerated again by each query below.
            var conn  = ((MEPCurve)element).ConnectorManager.Connectors.Cast<Connector>();
            Type      = new Types();
            List<double> dimm = new List<double>();
            foreach (var d in conn)
            {
                dimm.Add(GetConnectorWidth(d));
            }
            // Width and height both take the first connector's size; a rectangular connector's
            // height is not read here.
            Type.width        = dimm.Where(p => true).FirstOrDefault();
            Type.height       = dimm.Where(p => true).FirstOrDefault();
            Type.length       = ((LocationCurve)element.Location).Curve.Length;
            Type.typeID       = element.GetTypeId();

            // AsValueString gives the Mark's text; "12" becomes 12 and an empty or non-numeric
            // mark becomes -1.
            var mark = element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsValueString();
            var number = int.TryParse(mark, out int val) ? val: -1;
            Type.markID = number;

            // Read from the first connector's connection information, parsed with the current
            // culture, then divided by a fixed factor.
            Type.surfacearea   = double.Parse(conn.Where(p => true).FirstOrDefault().GetMEPConnectorInfo().GetConnectionInformation(new ElementId(BuiltInParameter.RBS_CURVE_RISE_RUN_SURFACE_AREA_PARAM)).Value.ToString()) / 10.763910417;
            Type.connectorSet = conn.ToList();
            Type.connectorSize = dimm.Where(p => true).FirstOrDefault();
        }

        /// <summary>
        /// Gives a connector's size in millimetres rounded to a whole number, halves away from
        /// zero. Round connectors use twice the radius, rectangular and oval ones the width, and
        /// null or any other shape gives -1. A width of 0.5 ft is 152.4 mm and becomes 152.
        /// </summary>
        private double GetConnectorWidth(Connector connector)
        {
            if (connector == null)
                return -1;

            if (connector.Shape == ConnectorProfileType.Round)
                return Math.Round(connector.Radius * 2 * 304.8, MidpointRounding.AwayFromZero);
            if (connector.Shape == ConnectorProfileType.Rectangular)
                return Math.Round(connector.Width * 304.8, MidpointRounding.AwayFromZero);
            if (connector.Shape == ConnectorProfileType.Oval)
                return Math.Round(connector.Width * 304.8, MidpointRounding.AwayFromZero);

            return -1;
        }
    }
    #endregion

    #region Handler

    /// <summary>
    /// WindowHandle
    /// </summary>
    public class RequestHandler : IExternalEventHandler
    {
        /// <summary>
        /// A public property to access the current request the user
        /// has made, so that the dialog can determine what the last
        /// request was when Revit calls Execute.
        /// </summary>
        public Request Request { get { return m_request; } }
        /// <summary>
        /// One request object for the handler's lifetime; Make on it overwrites the previous
        /// request.
        /// </summary>
        private Request m_request = new Request();

        /// <summary>
        /// A method to get the name of this as an external event handler. 
        /// </summary>
        /// <returns>A string with the name of the event.</returns>
        public String GetName()
        {
            return "External Event Sample";
        }

        /// <summary>
        /// Function called by Revit with external event.
        /// </summary>
        /// <param name="uiapp">Revit application</param>
        public void Execute(UIApplication uiapp)
        {
            // Whatever request is taken, the finally block closes the form and clears Form, so
            // every raise of the event ends the form session.
            try
            {
                switch (Request.Take())
                {
                    case RequestId.None:
                        {
                            break;
                        }

                }
            }
            finally
            {
                GenerateSheet.Form.Close();
                GenerateSheet.Form = null;
            }
        }
    }

    #endregion

    #region Request

    /// <summary>
    /// Only None is defined, so the switch in Execute has a single case.
    /// </summary>
    public enum RequestId : int
    {
        None
    }

    /// <summary>
    /// A class with details of the user's submission.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// The member containing the integer value representing the most
        /// recent user request.
        /// </summary>
        private int m_request = (int)RequestId.None;

        /// <summary>
        /// This method retrieves the most recent request made by the
        /// user. The value is converted to a member of the RequestId
        /// enumeration.
        /// </summary>
        public RequestId Take()
        {
            // Reads without resetting, so repeated calls return the same request until Make stores
            // another.
            return (RequestId)m_request;
        }

        /// <summary>
        /// This method will be called when the user makes a new request.
        /// The value of the input parameter will be stored in the
        /// Request object.
        /// </summary>

        public void Make(RequestId request)
        {
            m_request = (int)request;
        }
    }

    #endregion
}
