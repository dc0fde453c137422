/*
 * Builds the row models and helpers for a dialog that turns Revit rooms into floors. Each
 * RoomInstance wraps one room and reads its shared DataProvider for floor types, views and grid
 * selection. Its model is built at construction, or again on the first CreateFloor call if that
 * failed, and CreateFloor then makes or deletes a floor from the room's profile. DataProvider
 * copies one row's edited value to every selected grid row and updates the confirm button.
 * ControlsManager and ProgressBarData hold the dialog's enabled state and progress value.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// One grid row per room. It holds the user's choices (checked state, floor type, offset text,
    /// inserts flag) next to the RoomModel used when a floor is built.
    /// </summary>
    public class RoomInstance : DataContext
    {
        private Autodesk.Revit.DB.Architecture.Room Room;
        private RoomModel ModelData;
        private DataProvider DataProvider;

        public string Number => Room.Number;
        public string Name => Room.Name;
        /// <summary>
        /// Looks the level up through the room's document on every read, so it reflects a renamed
        /// level.
        /// </summary>
        public string Level => Room.Document.GetElement(LevelID).Name;
        public ElementId LevelID => Room.LevelId;
        public bool IsChecked { get; set; }
        public bool IsSelected { get; set; }

        public bool IsVisible { get; set; }
        public bool IncludeInserts { get; set; }

        public List<FloorType> FloorTypes => DataProvider.FloorTypes;
        public FloorType SelectedFloorType { get; set; }
        public string OffsetDisplay { get; set; }
        /// <summary>
        /// Text is read with the en-US culture and AllowDecimalPoint only, so "2.5" gives 2.5. An
        /// empty string, or text with a sign or thousands separator, gives 0.
        /// </summary>
        private double Offset => IsValidInput(OffsetDisplay) &&
                                 double.TryParse(OffsetDisplay, System.Globalization.NumberStyles.AllowDecimalPoint,
                                                 new System.Globalization.CultureInfo("en-US"), out double offset)
                                     ? offset
                                     : 0;
        /// <summary>
        /// Stays null until CreateFloor actually builds or deletes a floor for this room.
        /// </summary>
        public CreationResult Result { get; set; }

        public RoomInstance(Autodesk.Revit.DB.Architecture.Room room, DataProvider dataProvider)
        {
            InitializeProperties(room, dataProvider);
        }

        /// <summary>
        /// Defaults: row checked, selected and visible, first floor type in name order (null when
        /// the document has none), offset "0". If the model cannot be built, the provider's
        /// ActionLocked flag is cleared.
        /// </summary>
        private void InitializeProperties(Autodesk.Revit.DB.Architecture.Room room, DataProvider dataProvider)
        {
            Room = room;
            IsChecked = true;
            DataProvider = dataProvider;
            SelectedFloorType = FloorTypes.FirstOrDefault();
            OffsetDisplay = "0";
            IsVisible = true;
            IsSelected = true;
            if (!InitializeModel())
                DataProvider.ActionLocked = false;
        }

        /// <summary>
        /// Returns false and leaves ModelData null when the room has no boundary segments.
        /// Otherwise it registers the room's level in the model parameters and attaches the wall
        /// extension-area and shell-layer packages. Each package is set only when its element
        /// exists and GetDataPackage finds a view for it.
        /// </summary>
        private bool InitializeModel()
        {
            RoomData roomData = new RoomData(Room);

            if (roomData.BoundarySegments == null)
                return false;

            RoomModel roomModel = new RoomModel(roomData);
            roomModel.Parameters.Add(Room.Level.Id);

            {
                Element element;

                if (roomModel.Parameters
                            .TryGetValue(DataModel.Wall_ExtensionArea, out element) &&
                    element != null)
                {
                    DataPackage dataPackage = DataProvider.GetDataPackage(
                                                            element, Room);

                    if (dataPackage != null)
                        roomModel.ExtensionArea = dataPackage;
                }

                if (roomModel.Parameters
                            .TryGetValue(DataModel.Wall_ShellLayer, out element) &&
                    element != null)
                {
                    DataPackage dataPackage = DataProvider.GetDataPackage(
                                                            element, Room);

                    if (dataPackage != null)
                        roomModel.ShellLayer = dataPackage;
                }
            }

            ModelData = roomModel;
            return true;
        }

        private bool IsValidInput(string value)
        {
            return value == string.Empty || double.TryParse(value, System.Globalization.NumberStyles.AllowDecimalPoint,
                                             new System.Globalization.CultureInfo("en-US"), out _);
        }

        /// <summary>
        /// Picks the floor for the model's building type. A floor marked for removal is deleted,
        /// and the result stays empty. Otherwise a floor is created with the chosen type, using
        /// zero offset for shell floors and the parsed Offset for the rest. Like any document
        /// change, this must run inside an open transaction. Any exception is caught, and the
        /// partly filled result is returned with an error message.
        /// </summary>
        private CreationResult CreateFloor(List<CurveLoop> roomProfile)
        {
            CreationResult result = new CreationResult();

            try
            {
                if (ModelData != null)
                {
                    var buildingType = ModelData.GetBuildingType(ModelData);
                    IFloorOffset floorData = ModelData.GetFloor(buildingType);

                    if (floorData != null)
                    {
                        if (floorData.ForRemove && floorData.FloorInstance != null)
                            Room.Document.Delete(floorData.FloorInstance.Id);
                        else
                        {
                            double offset = floorData.FloorIsShell ? 0 : Offset;
                            result = new FloorCreator(Room, floorData.FloorType, offset)
                                                            .Create(roomProfile);
                        }
                    }
                }
            }
            catch
            {
                result.TaskDialog = "Error in Copying values";
            }

            return result;
        }

        /// <summary>
        /// Retries InitializeModel once if the model is missing. Returns false when there is still
        /// no model or no profile curves. Returns true otherwise, even when no floor was made
        /// because the room's parameters hold an Instance entry and IncludeInserts is off.
        /// </summary>
        public bool CreateFloor()
        {
            if (ModelData == null)
            {
                InitializeModel();

                if (ModelData == null)
                    return false;
            }

            if (ModelData.ProfileCurves == null || ModelData.ProfileCurves.Count == 0)
            {
                return false;
            }

            bool included = !ModelData.Parameters
                                      .TryGetValue(DataModel.Instance, out _);
            if ((included || IncludeInserts))
            {
                Result = CreateFloor(ModelData.ProfileCurves);
            }
            return true;
        }

        /// <summary>
        /// Compares by the integer form of the room's element id, as used for ids coming from
        /// selection events.
        /// </summary>
        public bool IsEqual(int idElement)
        {
            return Room.Id.IntegerValue == idElement;
        }

        public void InternalCheck(bool value)
        {
            IsChecked = value;
        }
    }

    /// <summary>
    /// Holds the dialog's button state. IsEnabled is the inverse of ProcessActive, so controls are
    /// disabled between ActivateProcess and CloseProcess.
    /// </summary>
    public class ControlsManager : DataContext
    {
        public ProgressBarData ProgressBarData { get; set; }

        /// <summary>
        /// A public field set by the UI and polled by whatever loop runs the process.
        /// </summary>
        public bool CancelRequested;

        public bool ProcessActive { get; set; }

        public bool ConfirmEnabled { get; set; }
        public bool IsEnabled => !ProcessActive;

        public ControlsManager()
        {
        }

        public void ActivateProcess()
        {
            ProcessActive = true;
        }

        public void CloseProcess()
        {
            ProcessActive = false;
        }

        public void RefreshConfirm(bool anySelectedRoom)
        {
            ConfirmEnabled = anySelectedRoom;
        }
    }

    /// <summary>
    /// Tracks progress on a 0 to 100 scale. Call CalculateUpdateValue with the item count first,
    /// then UpdateProgressBar once per item.
    /// </summary>
    public class ProgressBarData : DataContext
    {
        #region Progress

        /// <summary>
        /// Captured when the object is built, so updates are posted to the thread that created it,
        /// normally the UI thread.
        /// </summary>
        private System.Windows.Threading.Dispatcher CurrentDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        public double ProgressValue { get; set; }
        private double UpdateValue;
        private int UpdateCounter;
        private UpdateProgress UpdateProgress;

        public ProgressBarData()
        {
        }

        /// <summary>
        /// Adds one step every call but raises the change notification only on every sixth call, or
        /// when the value is exactly 100. That keeps the number of dispatcher posts down. The
        /// notification is posted with BeginInvoke, so it runs later on the dispatcher thread
        /// instead of blocking the caller.
        /// </summary>
        public void UpdateProgressBar()
        {
            ProgressValue += UpdateValue;

            UpdateCounter++;
            if (UpdateCounter > 5 || ProgressValue == 100)
            {
                UpdateCounter = 0;
                UpdateProgress = new UpdateProgress(DoEvents);
                CurrentDispatcher.BeginInvoke(UpdateProgress);
            }
        }

        /// <summary>
        /// Each item adds an equal share plus 0.01. For example, 4 items give 25.01 per step. Zero
        /// items give a single step of 100.
        /// </summary>
        public void CalculateUpdateValue(int itemsCount)
        {
            if (itemsCount == 0)
                UpdateValue = 100;
            else
                UpdateValue = 100 / (double)itemsCount + 0.01;
        }

        private void DoEvents()
        {
            UpdateBarValue();
        }

        private void UpdateBarValue()
        {
            OnPropertyChanged(nameof(ProgressValue));
        }

        #endregion
    }

    /// <summary>
    /// Shared by all rows. It loads the document's views and floor types once at construction, and
    /// it sees the grid so an edit can be copied to every selected row.
    /// </summary>
    public class DataProvider
    {
        public Document Document;
        public EventHandler Watcher;
        private DataGrid DataGrid;
        private List<View> DocumentViews;
        /// <summary>
        /// Re-entrancy flag. While it is set, PropertyChanged does nothing.
        /// </summary>
        public bool ActionLocked;

        /// <summary>
        /// True only when more than one grid row is selected. Only then are edits copied to the
        /// other rows.
        /// </summary>
        public bool BulkSelection => DataGrid.SelectedItems.Count > 1;

        public List<FloorType> FloorTypes { get; set; }

        private ElementId ActiveViewLevel => Document.ActiveView is ViewPlan currentView
                                                 ? currentView.GenLevel?.Id ?? ElementId.InvalidElementId
                                                 : null;

        public DataProvider(Document document, DataGrid dataGrid)
        {
            InitializeProperties(document, dataGrid);
        }

        private void InitializeProperties(Document document, DataGrid dataGrid)
        {
            Document = document;
            DataGrid = dataGrid;
            GetBaseViews();
            GetFloorTypes();
        }

        /// <summary>
        /// Returns the first view whose generating level matches the given level id. Views without
        /// a level never match, and null is returned when none match.
        /// </summary>
        private View FindInBaseViews(ElementId idElementLevel)
        {
            foreach (View view in DocumentViews)
            {
                ElementId viewIdElementLevel = view.GenLevel?.Id;
                if (idElementLevel.Equals(viewIdElementLevel))
                    return view;
            }
            return null;
        }

        private void GetBaseViews()
        {
            // Collects view instances only, not view types. The list is captured once, so views
            // added later are not seen.
            DocumentViews = new FilteredElementCollector(Document)
                                .OfClass(typeof(View))
                                .WhereElementIsNotElementType()
                                .ToElements()
                                .Cast<View>()
                                .ToList();
        }

        private void GetFloorTypes()
        {
            // Sorted by name, which gives RoomInstance its default type as the alphabetically
            // first one.
            FloorTypes = new FilteredElementCollector(Document)
                            .OfClass(typeof(Autodesk.Revit.DB.FloorType))
                            .ToElements()
                            .Cast<Autodesk.Revit.DB.FloorType>()
                            .OrderBy(t => t.Name)
                            .ToList();
        }

        /// <summary>
        /// Sets the named property by reflection on every selected row. The property is looked up
        /// by both its name and its type.
        /// </summary>
        private void SetSelectedItems(PropertyInfo property)
        {
            foreach (object item in DataGrid.SelectedItems)
            {
                if (item is RoomInstance roomInstance)
                {
                    roomInstance.GetType().GetProperty(property.Name, property.Type)
                        .SetValue(roomInstance, property.Value);
                }
            }
        }

        /// <summary>
        /// Stops at the first checked row. Confirm is enabled exactly when at least one row is
        /// checked.
        /// </summary>
        public void RefreshConfirm()
        {
            bool anySelectedRoom = false;
            foreach (object qReclassInstance in DataGrid.Items)
            {
                if (qReclassInstance is RoomInstance roomInstance && roomInstance.IsChecked)
                {
                    anySelectedRoom = true;
                    break;
                }
            }
            AppDataProvider.ControlsManager.RefreshConfirm(anySelectedRoom);
        }

        /// <summary>
        /// Sets ActionLocked before copying the value to selected rows. Any call made while the
        /// flag is set, including one raised during the copy, returns without acting. A change to
        /// IsChecked also refreshes the confirm button. Every branch clears the flag afterwards.
        /// </summary>
        public void PropertyChanged(PropertyInfo property)
        {
            if (ActionLocked)
                return;

            ActionLocked = true;
            if (BulkSelection)
            {
                SetSelectedItems(property);
            }
            switch (property.Name)
            {
                case nameof(RoomInstance.IsChecked):
                    RefreshConfirm();
                    ActionLocked = false;
                    break;

                default:
                    ActionLocked = false;
                    break;
            }
        }

        /// <summary>
        /// Bundles an element with the room and a view to work in. It prefers a view generated from
        /// the element's level and falls back to the room document's active view. Returns null for
        /// a null element or when neither view exists.
        /// </summary>
        public DataPackage GetDataPackage(Element element, Autodesk.Revit.DB.Architecture.Room ownerRoom)
        {
            if (element == null)
                return null;

            DataPackage dataPackage = new DataPackage();
            View view = FindInBaseViews(element.LevelId) ?? ownerRoom.Document.ActiveView;

            if (view != null)
            {
                dataPackage.ActiveView = view;
                dataPackage.OwnerRoom = ownerRoom;
                dataPackage.Element = element;
                return dataPackage;
            }

            return null;
        }
    }

    /// <summary>
    /// Holds the element, owner room and working view passed along for one wall-related element of
    /// a room.
    /// </summary>
    public class DataPackage
    {
        /// <summary>
        /// Null when the element is not a family instance.
        /// </summary>
        public FamilyInstance Instance => Element as FamilyInstance;
        public View ActiveView;
        public Autodesk.Revit.DB.Architecture.Room OwnerRoom;
        public Autodesk.Revit.DB.Element Element;
    }
}
