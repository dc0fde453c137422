namespace RevitTools.PanelModifyMEP.DuctRenumber
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;
    using Autodesk.Revit.DB.Mechanical;
    using Autodesk.Revit.DB.Plumbing;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using RevitTools.Core.Forms;
    using RevitTools.Core.Localization;
    using RevitTools.Core.Utility.Extension;
    using static CommonHelper;
    using static RevitTools.Core.Selection.Selection;

    public class GenerateSheet
    {
        // UIApplication
        public static UIApplication UIApplication;
        // UIDocument
        public static UIDocument UIDocument;
        // Document
        public static Document Document;
        // ActiveView
        public static Autodesk.Revit.DB.View ActiveView;
        // SystemType
        private static ElementId systemType = null;
        // SelectedDirection
        private static ElementId selectedDirection = null;
        // Main connector
        private static ElementId mc = null;
        // Ducts.. selected elements
        private static List<ElementId> trubky = new List<ElementId>();
        //  Counter
        private static Int32 DuctRenumberIndex;
        // Selection
        private static bool Selection = false;
        // All Selected Elements
        public static List<ElementId> SelectedElements = new List<ElementId>();

        // First element in renumbering / style for need of double renumbering
        public static ElementId First;

        // Define categories in dict.
        public static Dictionary<CheckBox, BuiltInCategory> CategoryFilter;
        // Form
        public static DuctRenumberForm Form;

        // ExternalEvent
        private static ExternalEvent ExternalEvent;
        // RequestHandler
        private static RequestHandler RequestHandler;

        //***************************************
        //**              Methods              **
        //***************************************

        #region Public methods

        /// <summary>
        /// Start selection
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            // Start Initialization
            InitializeProperties(uiApplication);

            // Selection start
            if (!GetSelection()) return;

            // Create Dictionary
            CreateDictionary();
            Form.Show();

            // We regenerate ductSplitter properties to update values
            if (ExternalEvent.IsPending) {
            } else {
                // ExternalEvent lifecycle
                RegenerateProperties();
            }

            UIDocument.UpdateAllOpenViews();
        }

        /// <summary>
        /// Initialize Revit context and external event
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            // Revit context
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = Document.ActiveView;

            // No first element yet
            First = new ElementId(-1);

            // ExternalEvent lifecycle
            if (RequestHandler == null) {
                RequestHandler = new RequestHandler();
                ExternalEvent = ExternalEvent.Create(RequestHandler);
            }

            // One modeless form, made again once the user has closed it
            if (Form == null || Form.IsDisposed) {
                Form = new DuctRenumberForm();
            }
        }

        /// <summary>
        /// Execute when form is ready for new MEP elements
        /// </summary>
        public static void GetSelectionViaForm()
        {
            // Prepare and Clear Form to get new selection and select elements
            Form.Prepare();
            Form.Activate();

            // Get selection from form.Prepare() command or subsequent call
            OnDuctRenumberFormElementSelect();
        }

        /// <summary>
        /// Execute when user wants to select new element in form
        /// </summary>
        public static void OnDuctRenumberFormElementSelect()
        {
            // zmena ID podla formu
            ISelectionFilter Selection = new AllowElementsSelectionFilter(GenerateSheet.SelectedElements);

            // ziskanie list vyberu
            IList<Reference> AllowedSelection = null;

            try {
                AllowedSelection =
                    UIDocument.Selection.PickObjects(ObjectType.Element, Selection, Localization.BtnSelect);
            } catch (Autodesk.Revit.Exceptions.OperationCanceledException) {
                // Form is acticated
                Form.Activate();
            }

            // list ids of the revit elements
            var elementsIDs = AllowedSelection?.Select(s => s.ElementId).ToList();
            // filter out all elements which do not have valid selection id
            if (elementsIDs == null || elementsIDs.Count == 0) {
                // Form is acticated
                Form.Activate();
                return;
            }

            // Main Connector
            mc = elementsIDs.FirstOrDefault();
            // Add ID to list in df
            Form.MC = mc;
            // Refresh grid.view
            Form.Prepare();
            // Form.Show()
            Form.Activate();
        }

        #endregion

        //***************************************
        //**              Construct            **
        //***************************************
        #region Construct
        /// <summary>
        /// Get the connected elements
        /// </summary>
        private static List<ElementId> GetMEPCurves(Element mc)
        {
            // gets the first element in the system
            Element currentElement = GetFirstElementInSystem(mc, systemType);

            // we got no element
            if (currentElement == null) {
                return new List<ElementId>();
            }

            // the run starts with the first element
            trubky = new List<ElementId> { currentElement.Id };

            // we got the first element
            Element elPrev = null;
            Element elNext = null;

            // Point declaration
            var startPoint = GetStartPoint(currentElement, elNext, elPrev);

            // Get the neighbouring element
            var nextMepCurve = GetConnectedElements(currentElement, ConnectorType.End, startPoint);

            // Next curve is not existing.. means we have a start / end
            if (nextMepCurve.Count == 0) {
                // Start from opposite connector
                startPoint = GetOppositePoint(currentElement, startPoint);

                // Get again the neightbour curve
                nextMepCurve = GetConnectedElements(currentElement, ConnectorType.End, startPoint);
            }

            // We have nothing again
            if (nextMepCurve.Count == 0) {
                return new List<ElementId>();
            }

            elNext = Document.GetElement(nextMepCurve[0]);

            do
            {
                // Reinitialize start point
                startPoint = GetStartPoint(currentElement, elNext, elPrev);

                // Get next connected elements
                nextMepCurve = GetConnectedElements(currentElement, ConnectorType.End, startPoint);

                // Geometry not valid. Jump to the next element
                if (startPoint == null) {
                    // Get the user given element
                    Element manualElType = Document.GetElement(mc.Id);
                    // Get user category
                    var DuctCategory = manualElType.Category;
                    // Get the element start for element/selection pair
                    XYZ dirPoint = (currentElement.Location is LocationCurve curve) ? curve.Curve.GetEndPoint(0) : (currentElement.Location as LocationPoint).Point;

                    // Sort candidates by vertical distance
                    foreach (Element element in new FilteredElementCollector(Document)
                        .OfCategoryId(DuctCategory.Id)
                        .WherePasses(new ElementClassFilter(typeof(Duct)))
                        .OrderBy(header => header.DuctRenumberVerticalSort(dirPoint))
                        .Where(nRegular => nRegular.DuctRenumberNormalSort(dirPoint))
                        .ToList()) {

                        if (currentElement.Id.IntegerValue == Math.Abs(currentElement.Id.IntegerValue))
                            break;

                        nextMepCurve.Add(element.Id);
                        currentElement = element;
                        break;
                    }

                    // Skip for next element
                    elPrev = currentElement;
                    continue;
                }

                // Sko¨ºs s da’lnie sieðov²mi prvkami nemß zmysel pokraŸovaø
                if (nextMepCurve.Count == 0) {
                    break;
                }

                // Skip for next element
                elPrev = currentElement;

                // current element
                currentElement = Document.GetElement(nextMepCurve[0]);

                // Stop when we come back to the last element
                if (trubky.Count > 0 && currentElement.Id == trubky.Last())
                    throw new NullReferenceException("found annotation elemement in the system");

                // the run goes on with this element
                trubky.Add(currentElement.Id);

                // next element
                var nextTempMepCurve = GetConnectedElements(currentElement, ConnectorType.End, startPoint);

                // nothing found in this direction
                if (nextTempMepCurve.Count == 0 || nextTempMepCurve.Count <= 0) {
                    // reverse loading
                    XYZ reverseStartPoint = GetOppositePoint(currentElement, startPoint);

                    // reverse point
                    nextTempMepCurve = GetConnectedElements(currentElement, ConnectorType.End, reverseStartPoint);
                    elNext = nextTempMepCurve.Count > 0 ? Document.GetElement(nextTempMepCurve[0]) : null;
                } else {
                    // jump to the next element
                    elNext = Document.GetElement(nextTempMepCurve[0]);
                }
            }
            while (nextMepCurve.Count > 0 && currentElement.Id.IntegerValue != -1);

            return trubky;
        }

        /// <summary>
        /// Gets the end, or the start of the working element
        /// </summary>
        private static XYZ GetStartPoint(Element elWorking, Element elNext, Element elPrev)
        {
            // Is not Curve
            if (elWorking.Location is not LocationCurve curve) {
                throw new NullReferenceException("Location is not curve");
            }

            // Connectors
            ConnectorSet connectors = (elWorking as MEPCurve)?.ConnectorManager.Connectors;

            // No fittings
            if (connectors == null) {
                throw new NullReferenceException("No connectors were found");
            }

            // Wanted element
            var desiredWorkingConnector = SelectConnectors(connectors);

            // No connectors
            if (desiredWorkingConnector == null) {
                throw new NullReferenceException("No connectors found");
            }

            // disconnected element
            XYZ startPointDiscon = curve.Curve.GetEndPoint(0);
            // connected element
            XYZ startPointConnect = curve.Curve.GetEndPoint(1);

            // Is selected connector disconnected
            var isC = desiredWorkingConnector.IsConnected;

            // Is this the first?
            if (First.IntegerValue == -1) {
                // set first element
                First = elWorking.Id;
            }
            // It j set jump to opposite point
            else if (First.IntegerValue == elWorking.Id.IntegerValue) {
                return GetOppositePoint(elWorking, desiredWorkingConnector.Origin);
            }

            // Element IDs - doh
            var nextElementConnectorsIds = elNext == null ? null : GetConnectedElements(elNext, ConnectorType.End, desiredWorkingConnector.Origin);
            var prevElementConnectorsIds = elPrev == null ? null : GetConnectedElements(elPrev, ConnectorType.End, desiredWorkingConnector.Origin);

            var hasNext = nextElementConnectorsIds?.Count > 0;
            var hasPrev = prevElementConnectorsIds?.Count > 0;

            // Set element if we have connection from the other side
            if ((hasNext == true && desiredWorkingConnector.Origin.IsAlmostEqualTo(startPointConnect)) || 
                (hasPrev == true && desiredWorkingConnector.Origin.IsAlmostEqualTo(startPointDiscon))) {
                return GetOppositePoint(elWorking, desiredWorkingConnector.Origin);
            }

            // check if the element has end connected connector
            bool hasEndConnector = connectors.Cast<Connector>().Any(connector => connector.IsConnected && connector.Origin.IsAlmostEqualTo(startPointConnect));
            XYZ point = hasEndConnector ? startPointDiscon : startPointConnect;
            return point;
        }

        private static List<ElementId> GetConnectedElements(Element el, ConnectorType conType, XYZ startPoint)
        {
            // Check first
            if (!(el is MEPCurve element)) {
                throw new NullReferenceException("Element is not valid");
            }

            // Check connectors
            if (element.ConnectorManager?.Connectors == null) {
                throw new NullReferenceException("No connectors were found");
            }

            // Connectors
            var connectors = element.ConnectorManager?.Connectors;

            // Point declaration
            Connector currentConnector = null;

            // Start connector selection
            foreach (Connector con in connectors) {
                if (con.Origin == null)
                    continue;

                // types fine, connectors fine
                if (conType == ConnectorType.End && startPoint == null) {
                    continue;
                }

                // Made connection to other element
                if (startPoint != null && startPoint.DistanceTo(con.Origin) > 1)
                    continue;

                // Check connectors. Return if we found what we wanted.
                if (startPoint != null && startPoint.DistanceTo(con.Origin) < 1) {
                    currentConnector = con;
                    break;
                }
            }

            // Return
            return currentConnector != null ? (from Connector c in currentConnector.AllRefs select c.Owner.Id).ToList() : new List<ElementId>();
        }
        #endregion

        #region Fine Tune
        /// <summary>
        /// Category Filter.
        /// </summary>
        private static void FilterCheckedCategory(IEnumerable<CheckBox> checkedBoxes)
        {
            // Find the connected element for current category
            foreach (var category in checkedBoxes) {
                // Get the category
                var firstOrDefault = CategoryFilter.FirstOrDefault(p => p.Key == category);
                // Get the element again
                var element = Document.GetElement(mc);
                // Leaving.
                if (element == null)
                    return;
                // Category filter
                var filteredElt = new FilteredElementCollector(Document)
                    .OfCategory(firstOrDefault.Value)
                    .ToList();

                // For each loop to send and test all selected categories
                foreach (var fe in filteredElt.Where(fe => fe.Id == element.Id)) {
                    GetMEPCurves(fe);
                }
            }
        }

        /// <summary>
        /// Get the list of checked categories boxes.
        /// </summary>
        private static List<CheckBox> GetCheckedBoxes()
        {
            // GetChildAtPoint
            var t = (TableLayoutPanel)Form.ductRenumber?.GetChildAtPoint(new System.Drawing.Point(366, 75), GetChildAtPointSkip.None);

            // get controls
            var boxes = t?.Controls.OfType<CheckBox>().Where(p => p.Checked).ToList();
            if (boxes == null)
                return new List<CheckBox>();
            var checkedBoxes = boxes.ToList();

            // Check if we found it
            return checkedBoxes;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Selection
        /// </summary>
        private static bool GetSelection()
        {
            // Skip selection when we have preset mc point by external device or 
            if (mc == null) {
                // Take element as first in the selection
                var idElements = GetSelectedElements(UIDocument);

                // Validate that element
                FilterOutAnnotation(idElements);
            } else {
                // Jump to the MC selection
                SelectedElements.Add(mc);
            }

            // skontrolovaø aktußlny pohae± kamery - 3D^
            if (ActiveView.ViewType != ViewType.ThreeD && ActiveView.ViewType != ViewType.Rendering) {
                TaskDialog warnEnableWindow3DView = new TaskDialog(Localization.TaskDialogMessage)
                {
                    MainInstruction = Localization.MsgWrongSelect,
                    CommonButtons = TaskDialogCommonButtons.Ok,
                    DefaultButton = TaskDialogResult.Ok,
                    MainIcon = TaskDialogIcon.TaskDialogIconWarning
                };
                warnEnableWindow3DView.Show();
                return false;
            }

            // 1) Select ductSplitter for valid loading
            if (SelectedElements.Count != 1) {

                // do selection
                IList<Reference> AllowedSelection = null;
                try {
                    // zmena ID podla formu
                    ISelectionFilter Selection = new AllowElementsSelectionFilter(SelectedElements);
                    AllowedSelection =
                        UIDocument.Selection.PickObjects(ObjectType.Element, Selection, Localization.BtnSelect);
                } catch (Autodesk.Revit.Exceptions.OperationCanceledException) {
                    return false;
                }

                // list for ids
                var elementsIDs = AllowedSelection.Select(s => s.ElementId).ToList();
                // Not valid selection
                if (elementsIDs == null || elementsIDs.Count == 0) {
                    return false;
                }

                // Main Connector
                mc = elementsIDs.FirstOrDefault();
            } else {
                mc = SelectedElements[0];
            }

            // Get user selection
            IList<Reference> userAllowedSelection = null;
            try {
                // zmena ID podla formu
                ISelectionFilter loadingSelection = new AllowElementsSelectionFilter(SelectedElements);
                userAllowedSelection =
                    UIDocument.Selection.PickObjects(ObjectType.Element, loadingSelection, Localization.BtnSelect);
            } catch (Autodesk.Revit.Exceptions.OperationCanceledException) {
                return false;
            }

            // Selections are approaching already
            var userElementsIDs = userAllowedSelection?.Select(s => s.ElementId).ToList();
            if (userElementsIDs == null || userElementsIDs.Count == 0) {
                return false;
            }
            SelectedElements.Add(userElementsIDs[0]);

            try {
                // Check for system type
                if (GetConections(Document.GetElement(mc)).Count <= 0) {
                    return false;
                }

                // system type
                systemType = (Document.GetElement(mc) is Conduit || Document.GetElement(mc) is CableTray) ? new ElementId((int)BuiltInParameter.RBS_ELEC_CIRCUIT_TYPE) : new ElementId((int)BuiltInParameter.RBS_DUCT_PIPE_SYSTEM_TYPE_PARAM);

                // Get MEP Curves
                trubky = GetMEPCurves(Document.GetElement(mc));
                return true;

            } catch (NullReferenceException) {
                return false;
            }
        }


        /// <summary>
        /// Remove Annotation from selection.
        /// </summary>
        private static void FilterOutAnnotation(List<ElementId> idElements)
        {
            // skip annotation from selection
            foreach (var id in idElements) {
                // Get element
                Element element = Document.GetElement(id);
                // Check category
                if (element.Category.CategoryType == CategoryType.Model) {
                    SelectedElements.Add(id);
                    return;
                }
            }
        }
        #endregion

        #region Form
        /// <summary>
        /// Create Dictionary
        /// </summary>
        private static void CreateDictionary()
        {
            // Fill Dictionary with Names
            CategoryFilter = new Dictionary<CheckBox, BuiltInCategory>()
            {
                [Form.PipeSelect] = BuiltInCategory.OST_PipeCurves,
                [Form.DuctSelect] = BuiltInCategory.OST_DuctCurves,
                [Form.CableSelect] = BuiltInCategory.OST_Conduit,
                [Form.TraySelect] = BuiltInCategory.OST_CableTray,
                [Form.FilledSelect] = BuiltInCategory.OST_FabricationHangerAssemblies
            };

            // we are good to go with groups. Sawmp to it
            Form.PipeSelect.Tag = BuiltInCategory.OST_PipeCurves;
            Form.PipeFittingSelect.Tag = BuiltInCategory.OST_PipeFitting;
            Form.PipeAccessorySelect.Tag = BuiltInCategory.OST_PipeAccessory;
            Form.PipeFlexSelect.Tag = BuiltInCategory.OST_FlexPipeCurves;

            // Do same with second
            Form.DuctSelect.Tag = BuiltInCategory.OST_DuctCurves;
            Form.DuctFittingSelect.Tag = BuiltInCategory.OST_DuctFitting;
            Form.DuctAccessorySelect.Tag = BuiltInCategory.OST_DuctAccessory;
            Form.DuctFlexSelect.Tag = BuiltInCategory.OST_FlexDuctCurves;

            Form.CableSelect.Tag = BuiltInCategory.OST_Conduit;
            Form.CableFittingSelect.Tag = BuiltInCategory.OST_ConduitFitting;

            Form.TraySelect.Tag = BuiltInCategory.OST_CableTray;
            Form.TrayFittingSelect.Tag = BuiltInCategory.OST_CableTrayFitting;
        }

        /// <summary>
        /// Methird to call Regeneration
        /// </summary>
        private static void RegenerateProperties()
        {
            // Run when not running
            if (RequestHandler.Request.Take() == RequestId.None)
            {
                RequestHandler.Request.Make(RequestId.DuctRenumberFormElementPick);
                ExternalEvent.Raise();
            }
        }

        /// <summary>
        /// Writes increasing marks along the run of the main element, from the form's start number
        /// </summary>
        public static void Renumber()
        {
            // A new walk, as the main element may have been picked again in the form
            First = new ElementId(-1);
            trubky = GetMEPCurves(Document.GetElement(mc));
            DuctRenumberIndex = Form.StartNumber;

            using (Transaction transaction = new Transaction(Document, "DuctRenumber")) {
                transaction.Start();
                foreach (ElementId id in trubky) {
                    Document.GetElement(id).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set(DuctRenumberIndex++.ToString());
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Make a request and raise the external event
        /// </summary>
        /// <param name="request"></param>
        public static void MakeRequest(RequestId request)
        {
            RequestHandler.Request.Make(request);
            ExternalEvent.Raise();
        }
        #endregion
    }

    public class AllowElementsSelectionFilter : ISelectionFilter
    {
        // variable
        private List<ElementId> AllowedElementIds;

        // Costructor
        public AllowElementsSelectionFilter(List<ElementId> allowedId)
        {
            AllowedElementIds = allowedId;
        }

        // Method to catch objects
        public bool AllowElement(Element elem)
        {
            return true;
        }

        // Method to catch elements
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }

    public class Types
    {
        /// <summary>
        /// Old declaration
        /// </summary>
        public double width, height, length;

        /// <summary>
        /// New declaration - load by typeId
        /// </summary>
        public ElementId typeID;

        /// <summary>
        /// Index of creation
        /// </summary>
        public Int32 markID;

        /// <summary>
        /// Element surface
        /// </summary>
        public double surfacearea;

        /// <summary>
        /// Connecting
        /// </summary>
        public List<Connector> connectorSet;
        public List<double> connectorWidth;
        public double connectorSize;

        /// <summary>
        /// Construct
        /// </summary>
        public Types() { }
    }

    public class ElementContainer
    {
        /// <summary>
        /// Construct
        /// </summary>
        public ElementContainer(Element element, int DuctRenumberIndex) { }

        // Types
        public Types Type;

        /// <summary>
        /// Revit Element Type
        /// </summary>
        private void GetElementTypeProperties(Element element) { }
            
        /// <summary>
        /// Normalize connector width
        /// </summary>
        private double GetConnectorWidth(Connector connector)
        {
            //  Get the seize of the duct
            var mep = (MEPCurve)connector?.Owner;

            // Return filter by owner class
            return mep?.GetType().Name switch
            {
                // get connector size
                nameof(Duct) => UnitConversion.ConvertToInternal(connector.Height, Type.height),
                nameof(FlexDuct) => UnitConversion.ConvertToInternal(mep.DuctRenumberHeight(), Type.height),

                // pipes
                nameof(FlexPipe) => UnitConversion.ConvertToInternal(mep.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM).AsDouble(), Type.height),
                nameof(Pipe) => UnitConversion.ConvertToInternal(connector.Radius * 2, Type.height),

                // cable
                nameof(CableTray) => UnitConversion.ConvertToInternal(connector.Height, Type.height),
                nameof(Conduit) => UnitConversion.ConvertToInternal(connector.Radius * 2, Type.height),

                // no match
                _ => 0
            };
        }
    }

    public class RequestHandler : IExternalEventHandler
    {
        // private Request m_request
        private Request m_request = new Request();

        /// <summary>
        /// A public property to access the request
        /// </summary>
        public Request Request => m_request;

        /// <summary>
        /// Return the event name
        /// </summary>
        public string GetName()
        {
            return "DuctRenumber";
        }

        /// <summary>
        /// Execute is called for every external event.
        /// </summary>
        /// <param name="uiapp"></param>
        public void Execute(UIApplication uiapp)
        {
            // Soups first
            GenerateSheet.Document = uiapp.ActiveUIDocument.Document;

            switch (Request.Take())
            {
                case RequestId.DuctRenumberFormElementPick:
                    // Reset selection
                    GenerateSheet.SelectedElements = new List<ElementId>();	GenerateSheet.First = new ElementId(-1);
                    GenerateSheet.Form.ductRenumber.tableLayoutPanel2.Visible = true;
                    // Get the form selection and activation
                    GenerateSheet.GetSelectionViaForm();
                    break;
                case RequestId.RenumberOKSelected:
                    GenerateSheet.Renumber();
                    break;
            }
        }
    }
}
