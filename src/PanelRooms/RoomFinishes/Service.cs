using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.PanelRooms;
using RevitTools.PanelRooms.RoomFinishes;
using FinishFloorType = RevitTools.PanelRooms.FinishFloorType;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// All state is static, so each Start call replaces the Memory, Properties and Form left from
    /// the previous run.
    /// </summary>
    public class Service
    {
        // Objects
        public static DataCube Properties;
        public static RoomsFinishesForm Form;

        // PROPERTIES

        // Memory
        public static MemoryCube Memory;

        public static Document Document => Memory.ActiveDocument;


        // Methods  
        public static void Start(UIApplication uiApplication)
        {
            // Memory has to exist before RunProcess, because the form is built from it.
            InitializeProperties(uiApplication);

            RunProcess();
        }

        public static void RunProcess()
        {
            // Initialize form
            Form = new RoomsFinishesForm(Memory);

            // HANDLE SELECT BUTTON
            var selectedParameter = Form.VM.GetSelectedParameter();

            // Runs while the "select from element" entry is the chosen parameter. The user picks
            // an element and then one of its parameters. A cancelled element pick ends the loop
            // with that entry still chosen.
            while (selectedParameter != null && selectedParameter.ParameterName == PanelRoomsEnums.ParameterSelectItemName)
            {
                var element = DocumentTools.pSelectElement(Memory.ActiveUIDocument);

                // Break if no element is found
                if (element == null)
                    break;

                // The pick replaces selectedParameter. Either a null result or any other name ends
                // the loop. A non-string parameter ends it without being added.
                selectedParameter = DocumentTools.pSelectParameter(Memory.Debug,
                    PanelRoomsEnums.ParameterSelectItemName,
                    element.Parameters).Data;

                // Add parameter to list
                if (selectedParameter != null)
                {
                    // Matching is by ParameterName, so a parameter that is already listed gets
                    // selected instead of being added twice.
                    var check = Form.VM.Parameters.Any(p => p.ParameterName == selectedParameter.ParameterName);

                    // If already in list then try to select parameter
                    if (check)
                    {
                        Form.VM.SelectedParameter = Form.VM.Parameters.Where(p => p.ParameterName == selectedParameter.ParameterName).FirstOrDefault();
                        break;
                    }
                    else
                    {
                        // Check if parameter type is string
                        if (selectedParameter.StorageType == StorageType.String)
                        {
                            // Check if List has more than one element (Not counting the select parameter button)
                            if (Form.VM.Parameters.Count > 1)
                            {
                                // Try to add parameter to box and select it
                                try
                                {
                                    // Inserting at the select entry's index keeps that entry last.
                                    // If the entry is missing, IndexOf gives -1 and Insert throws;
                                    // the exception is logged and nothing is added.
                                    int index = Form.VM.Parameters.IndexOf(Form.VM.Parameters.FirstOrDefault(p => p.ParameterName == PanelRoomsEnums.ParameterSelectItemName));
                                    Form.VM.Parameters.Insert(index, selectedParameter);

                                    Form.VM.SelectedParameter = selectedParameter;
                                }
                                catch (Exception ex)
                                {
                                    Memory.Debug.AddLog(ex);
                                }

                                break;
                            }
                            else
                            {
                                // Empty error from last run
                                Form.VM.Parameters = new List<Item>();

                                // Try to add parameter to box and select it
                                try
                                {
                                    // With one item or none, the list holds only an error entry.
                                    // It is rebuilt as the picked parameter followed by the select
                                    // entry.
                                    Form.VM.Parameters.Add(selectedParameter);

                                    Form.VM.Parameters.Add(PanelRoomsEnums.ParameterSelectItem);

                                    Form.VM.SelectedParameter = selectedParameter;
                                }
                                catch (Exception ex)
                                {
                                    Memory.Debug.AddLog(ex);
                                }

                                break;
                            }
                        }
                    }
                }
            }

            // Reached only when the element pick was cancelled. The dead-end select entry is
            // replaced by one error item and the box is cleared.
            if (selectedParameter != null && selectedParameter.ParameterName == PanelRoomsEnums.ParameterSelectItemName)
            {
                Form.VM.Parameters = new List<Item>() { new Item() { Name = "Error: No parameters selected", Type = StorageType.None } };

                // Uncheck box
                Form.VM.ParameterChecked = false;
            }
            // END SELECT PARAMETER BUTTON


            // HANLDE CONFIRM BUTTON
            bool ValueReturnCheck = Form.ShowWindow() == true;

            // Keeps the log write and the message to once per run, although the dialog can be
            // shown again several times.
            bool logShow = false;

            // After a confirm, the dialog is shown again until it is cancelled or
            // CloseFormAtCompletion is set. On the first pass, the log is written and shown after
            // that reopened dialog closes, or at once when CloseFormAtCompletion is set.
            while (ValueReturnCheck && DataCube.Rooms != null)
            {
                // Close form if DataCube.CloseFormAtCompletion is true
                if (DataCube.CloseFormAtCompletion)
                    ValueReturnCheck = false;
                else
                    ValueReturnCheck = Form.ShowWindow() == true;


                // Show final log    
                if (!logShow)
                {
                    // Write to file
                    Memory.GetLogEvent("Room finishes");

                    Form.ShowMessage();

                    logShow = true;
                }
            }
            // END CONFIRM BUTTON
        }

        // Methods
        private static void InitializeProperties(UIApplication uiApplication)
        {
            // Initialize properties

            // Set memory
            Memory = new MemoryCube("Room finishes", PanelRoomsEnums.CommandPath, uiApplication, true, MemorySettings.Parameter1, MemorySettings.Parameter2);

            // Initialize data cube
            Properties = new DataCube(Memory);

            // Set settings to store locally
            SettingsHandler.RegisterSetting(SettingLocal.KeepWindowAlive, false);

            // Set local settings
            Properties.KeepWindowAlive = Memory.Get(SettingLocal.KeepWindowAlive);

            // Initialize view 3D
            InitializeView3D();

            // Initialize rooms
            DataCube.Rooms = InitializeRooms();
        }

        /// <summary>
        /// Sets Properties.ActiveView. Returns true only when the active view has a bounding box in
        /// its own view.
        /// </summary>
        private static bool InitializeView3D()
        {
            // Get active view
            var activeView = Memory.ActiveDocument.ActiveView;

            // Set active view in form
            Properties.ActiveView = activeView;

            // Get bounding box of view
            var boundingBox = activeView.get_BoundingBox(activeView);

            // Return false if bounding box is null
            if (boundingBox == null)
                return false;

            return true;
        }

        private static List<RoomContainer> InitializeRooms()
        {
            // Initialize list of rooms
            var rooms = new List<Element>();

            // Get new room settings
            bool allRooms = Memory.Get(SettingBool.AllRoomsInDocument);
            // The document-wide setting takes precedence over the view setting. With neither set,
            // rooms come from the current selection, filtered to the room category.
            bool allViewRooms = Memory.Get(SettingBool.AllRoomsInCurrentView);

            // Get all rooms
            if (allRooms)
                rooms = DocumentTools.GetElementsOfTypeInDocument(Memory.ActiveDocument, typeof(Element), BuiltInCategory.OST_Rooms);

            // Get all rooms in current view
            else if (allViewRooms)
                rooms = DocumentTools.GetElementsInView(Memory.ActiveDocument.ActiveView, BuiltInCategory.OST_Rooms);

            // Get selected rooms
            else
            {
                var selection = Memory.ActiveUIDocument.Selection;

                // If any elements are selected
                if (selection != null)
                {
                    // Loop through all elements
                    foreach (var elementId in selection.GetElementIds())
                    {
                        // Get element
                        var element = Memory.ActiveDocument.GetElement(elementId);    

                        // Check if element is of category rooms
                        if (((BuiltInCategory)element.Category.Id.IntegerValue) == BuiltInCategory.OST_Rooms)
                            rooms.Add(element);
                    }
                }
            }

            // Any exception while building containers is logged with the prefix below, and an
            // empty list is returned instead.
            try
            {
                // Create room container objects and close form if no rooms exist
                return RoomContainerTools.CreateContainers(Memory, rooms);
            }
            catch (Exception e)
            {
                Memory.Debug.AddLog("Failed initializing rooms: " + e);
                return new List<RoomContainer>();
            }
           
        }
    }
}
