using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// Manual mode: the command opens its own transaction around slab creation.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class RoomToFloorCommand : CommandProxy, IExternalCommand
    {
        
        /// <summary>
        /// Shows the dialog, builds slabs, shows the report, then returns to the dialog. The loop
        /// ends when the dialog returns code 0.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;

            Document doc = uiApp.ActiveUIDocument.Document;
            // Runs only in project documents and floor plan views; otherwise it fails before the
            // form opens.
            if (doc.IsFamilyDocument) return Result.Failed;
            View view = doc.ActiveView;
            if (view.ViewType != ViewType.FloorPlan) return Result.Failed;

            RoomToFloorForm roomToFloorForm = new RoomToFloorForm();
            roomToFloorForm.continuel = false;
            while (roomToFloorForm.continuel == false)
            {
                // Closing the dialog from its title bar leaves this code, which cancels.
                roomToFloorForm.chyba = "~" + 3;
                roomToFloorForm.uiApp = uiApp;
                roomToFloorForm.Start();
                roomToFloorForm.ShowDialog();

                // 1 (confirm) and 2 (pick from view) run the processing below.
                int vse = Int32.Parse(roomToFloorForm.chyba.Split('~')[1]);

                if (vse == 0 || vse == 3) return Result.Cancelled;
                System.Collections.Generic.List<Room> selectedRoomsPr = new System.Collections.Generic.List<Room>();
                List<string> pnotana = new List<string>();
                List<ListOfAll> rowsNotFitting = CreateFloors(doc, view, roomToFloorForm.ListOfAll, selectedRoomsPr, pnotana);

                // The count shown is the number of distinct checked rooms, not the number of slabs
                // actually created.
                MessageBoxResult result = MessageBox.Show(
                selectedRoomsPr.Count.ToString() + "x FloorSlab created" + Environment.NewLine +
                                        "(obsah " + pnotana.Count.ToString() + "x ERROR)" + Environment.NewLine
                                        + Environment.NewLine +
                "FloorSlab which don't fit" + Environment.NewLine
                                       + "(will be deleted " + rowsNotFitting.Count + "x):",
                                       "Reconstruct Rooms To Floor result",
                MessageBoxButton.OK,
                MessageBoxImage.Asterisk);
                
                if (result == MessageBoxResult.OK)
                {
                    //Делаем окно
                    Window window = new Window();
                    window.Title = "Floor";

                    // The first grid row holds column captions as data.
                    var data = new ListOfAll()
                    {
                        Name = "RoomName",
                        LevelName = "Level",
                        ID = 0,
                        Offset = 0,
                        IsCheckedDoors = false,
                        FloorType = "Wall"

                    };

                    System.Collections.ObjectModel.ObservableCollection<ListOfAll> ListOfAll = new System.Collections.ObjectModel.ObservableCollection<ListOfAll>();

                    ListOfAll.Add(data);

                    foreach (ListOfAll dd in rowsNotFitting)
                    {
                        data = new ListOfAll()
                        {
                            Name = dd.Name,
                            Level = doc.GetElement(new ElementId(dd.ID)) as Level,
                            LevelName = dd.LevelName,
                            ID = dd.ID,
                            Offset = Func.MetersToFeets(dd.Offset),
                            IsCheckedDoors = false,
                            FloorType = Func.GetFloorType(doc, dd.FloorType).get_Parameter(
                            BuiltInParameter.FAMILY_ELEM_SUBCATEGORY)
                            .AsValueString() + " : " + Func.GetFloorType(doc, dd.FloorType)
                        .get_Parameter(BuiltInParameter.DIVISION).AsString()

                        };

                        ListOfAll.Add(data);
                    }
                    
                    StackPanel stackPanel = new StackPanel();
                   stackPanel.MaxHeight = 750;

                    ScrollViewer s = new ScrollViewer();
                    DockPanel DockP = new DockPanel();
                    DockP.Children.Add(stackPanel);
                    DockP.Height = 100;
                    DockP.Width = 700;
                    DockP.VerticalAlignment = VerticalAlignment.Top;
                    DockP.HorizontalAlignment = HorizontalAlignment.Left;
                    s.Width = 700;
                    s.MaxHeight = 750;
                    s.Height = 100;

                    s.Content = DockP;
                    s.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    s.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    DataGrid grid = new DataGrid();
                    grid.ToolTip = "Because it isn't inside the room";
                    grid.IsReadOnly = true;

                    grid.ItemsSource = ListOfAll;
                    stackPanel.Children.Add(grid);

                    // Runs before the report window opens, so the grid lists the floors being
                    // removed; it offers no choice.
                    M_AndFloorDeleteFor1FubFloor(rowsNotFitting, doc);
                    

                    window.Content = s;
                    window.AllowsTransparency = false;
                    window.MaxWidth = 720;
                    window.SizeToContent = SizeToContent.WidthAndHeight;
                    window.Icon = RevitTools.Common.Function.GetIcon(); ;
                    window.ShowDialog();
                    // Returns to the dialog. Start runs again on the same form instance.
                    continue;

                }
                else return Result.Succeeded;
            }
            return Result.Cancelled;
        }

        /// <summary>
        /// Creates a floor of the chosen type under each checked room (one row a room, the first
        /// wins); fills the checked rooms and the errors, and gives the rows that don't fit.
        /// </summary>
        public static List<ListOfAll> CreateFloors(Document doc, View view, IList<ListOfAll> rows, List<Room> selectedRoomsPr, List<string> pnotana)
        {
            System.Collections.Generic.List<ListOfAll> checkedRows = new System.Collections.Generic.List<ListOfAll>();
            System.Collections.Generic.List<ListOfAll> floorRows = new System.Collections.Generic.List<ListOfAll>();

            // Collects the checked rows, one per room by UniqueId. For duplicates, the first
            // row's type and offset win. selectedRoomsPr and checkedRows stay
            // index-aligned.
            foreach (ListOfAll floor in rows)
            {
                if (floor.IsChecked == true)
                {
                    if (selectedRoomsPr.Count == 0)
                    {
                        selectedRoomsPr.Add(doc.GetElement(new ElementId(floor.ID)) as Room);
                        checkedRows.Add(floor);
                    }
                    else
                    {
                        bool isNew = true;
                        foreach (Room checkedRoom in selectedRoomsPr)
                        {
                            if (checkedRoom.UniqueId == Func.GetRoomBack(floor.ID, doc).UniqueId)
                            {
                                isNew = false;
                            }
                        }
                        if (isNew == true)
                        {
                            selectedRoomsPr.Add(doc.GetElement(new ElementId(floor.ID)) as Room);
                            checkedRows.Add(floor);
                        }
                    }

                }
            }


            IList<Element> SelectedElems = new List<Element>();

            List<Room> jsefloor = new List<Room>();

            List<Room> rooms = selectedRoomsPr;

            IList<Element> floorss = new FilteredElementCollector(doc).OfClass(typeof(Floor)).ToElements();
            List<FamilyInstances> floorsas = new List<FamilyInstances>();
            foreach (Element etr in floorss)
            {
                if (etr.Name == "") continue;
                FamilyInstances family = new FamilyInstances() { FamilyInstance = etr as FamilyInstance, Reverse = false };
                floorsas.Add(family);
            }

            List<Room> doneRooms = new List<Room>();
            List<string> ceilingRoomIds = new List<string>();

            List<string> uniqueIds = new List<string>();
            System.Collections.Generic.List<Room> lastRooms = new System.Collections.Generic.List<Room>();
            System.Collections.Generic.List<ListOfAll> lastRows = new System.Collections.Generic.List<ListOfAll>();
            // Up to 31 passes (ouk 0 to 30). Each pass feeds the rooms returned by
            // GetFloorRoom1 into the next pass and stops early when a pass returns none.
            // The rows of the pass: the checked rows first, then the rows the last pass gave.
            List<ListOfAll> passRows = checkedRows;
            int ouk = 0;
            while (ouk <= 30)
            {
                System.Collections.Generic.List<ListOfAll> passResults = new System.Collections.Generic.List<ListOfAll>();

                int ppu = 0;
                foreach (Room room in rooms)
                {
                    try
                    {
                        if (doneRooms.Contains(room))
                        {
                            ppu++;
                            continue;
                        }

                        // Skips a room id, type and offset combination already handled.
                        // Example: room 1234, type "Generic\Floor", offset 0.5 gives
                        // "1234Generic\Floor0.5". The offset text follows the current culture.
                        // On the last pass this check is skipped.
                        if (Int32.Parse(ouk.ToString()) < 30)
                        {
                            string idu1 = room.Id.ToString() + passRows[ppu].FloorType + passRows[ppu].Offset.ToString();
                            if (uniqueIds.Contains(idu1))
                            {
                                ppu++;

                                continue;
                            }
                        }
                        // 1-based pass number passed to GetFloorRoom1.
                        int first = Int32.Parse(ouk.ToString()) + 1;

                        // Matches the row text against "FamilyName\Name". First throws when
                        // nothing matches, and the catch below skips that room.
                        FloorType fltpe = Func.GetFloorType(doc, passRows[ppu].FloorType);

                        List<ListOfAll> results = Func.GetFloorRoom1(doc, room, (ceilingRoomIds.Contains(room.Id.ToString()) == false), fltpe, true, ref pnotana, floorsas, first);
                        if (results == null)
                        {
                            using (Transaction transaction = new Transaction(doc, "CHYBA_P"))
                            {
                                transaction.Start();
                                room.LookupParameter("KCV_Skladba_Podlahy").Set("CHYBA_P");
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            foreach (ListOfAll rex in results)
                            {
                                // Keeps only results that have a floor type and a closed room.
                                // Offsets accumulate: result 0.2 plus row 0.5 gives 0.7.
                                if ((!doneRooms.Contains(Func.GetRoomBack(room.Id.GetIdValue(), doc))) && String.IsNullOrEmpty(rex.FloorType) == false && Func.GetRoomBack(rex.ID, doc).isClosed())
                                {
                                    rex.Offset = rex.Offset + passRows[ppu].Offset;
                                    passResults.Add(rex);
                                }
                            }
                        }
                        uniqueIds.Add(room.Id.ToString() + passRows[ppu].FloorType + passRows[ppu].Offset.ToString());

                        ppu++;
                    }
                    catch (Exception ex)
                    {
                        // The room is skipped; the next room reads the next row.
                        ppu++;
                    }
                }
                // The next pass works on the rooms just returned. lastRooms and
                // lastRows keep the output of the last pass that gave any.
                rooms = passResults.Select(item => doc.GetElement(new ElementId(item.ID)) as Room).ToList();
                if (rooms.Count == 0) break;
                lastRooms = rooms;
                lastRows = passResults;
                passRows = passResults;
                ouk++;
            }
            try
            {
                foreach (Room rooma in lastRooms)
                {
                    jsefloor.Add(rooma);
                    // Rooms flagged "CHYBA_P" are added to pnotana, which sets the error count
                    // in the report.
                    if (rooma.LookupParameter("KCV_Skladba_Podlahy").AsString() == "CHYBA_P") pnotana.Add("CHYBA_P " + rooma.Id.ToString());
                    SelectedElems.Add(rooma);
                }
            }
            catch { }
            List<ListOfAll> rowsNotFitting = new List<ListOfAll>();

            // Checked rooms missing from the final result go to the "don't fit" list with
            // their row's type and offset.
            if (selectedRoomsPr.Count != 0)
            {
                foreach (Room floor in selectedRoomsPr)
                {
                    if (lastRooms.Contains(floor) == false)
                    {
                        ListOfAll bb = new ListOfAll();
                        bb.ID = floor.Id.IntegerValue;
                        bb.Name = floor.Name;
                        bb.Offset = checkedRows[selectedRoomsPr.IndexOf(floor)].Offset;
                        bb.FloorType = checkedRows[selectedRoomsPr.IndexOf(floor)].FloorType;
                        bb.LevelName = doc.GetElement(floor.LevelId).Name;
                        rowsNotFitting.Add(bb);
                    }
                }

            }

            // Skips rooms flagged CHYBA_P. Results whose id and type already appear in the dialog
            // get their floor but are not listed as don't fit.
            foreach (ListOfAll result in lastRows)
            {
                Room resultRoom = Func.GetRoomBack(result.ID, doc);

                if (resultRoom.LookupParameter("KCV_Skladba_Podlahy").AsString() != "CHYBA_P")
                {
                    bool notInDialog = true;
                    foreach (ListOfAll row in rows)
                    {
                        if (result.ID == row.ID && result.FloorType == row.FloorType) notInDialog = false;
                    }
                    floorRows.Add(result);
                    if (notInDialog == true)
                    {
                        SelectedElems.Add(doc.GetElement(new ElementId(result.ID)));
                        jsefloor.Add(resultRoom);
                        ListOfAll bb = new ListOfAll();
                        bb.ID = resultRoom.Id.IntegerValue;
                        bb.Name = resultRoom.Name;
                        bb.Offset = result.Offset;
                        bb.FloorType = result.FloorType;
                        bb.LevelName = doc.GetElement(resultRoom.LevelId).Name;
                        rowsNotFitting.Add(bb);
                    }
                }
            }

            // One transaction covers all slabs. Regenerate first so the room data read below
            // reflects pending model changes.
            using (Transaction t = new Transaction(doc, "Load Floor Type"))
            {
                int poc = 1;
                int poc2 = 1;
                t.Start();
                doc.Regenerate();

                foreach (ListOfAll floor in floorRows)
                {
                    Room room = Func.GetRoomBack(floor.ID, doc);
                    floor.Name = room.Name;
                    // Final offset is row offset + room BaseOffset + Func.HeightMin + 0.01.
                    // Example: 0.5 and 1.0 give 1.51 + HeightMin.
                    floor.Offset = floor.Offset + (room.BaseOffset + Func.HeightMin) + 0.01;

                    List<CurveLoop> hlarectangle = Func.GetBoundarySegment1(room);

                    // The rows here carry the type's "FamilyName\Name".
                    FloorType temptypeslab = Func.GetFloorType(doc, floor.FloorType);
                    double elevation = (doc.GetElement(room.LevelId) as Level).Elevation + floor.Offset;

                    // A slab that fails is skipped; the others are still committed.
                    try
                    {
                        Floor MaslowSlab = Func.CreateFloors(hlarectangle, temptypeslab, true, elevation, doc, view, "Floor_" + floor.FloorType, floor.ID.ToString());
                    }
                    catch { }

                    poc++;
                    poc2++;

                }

                t.Commit();
            }

            return rowsNotFitting;
        }

        /// <summary>
        /// Deletes the floors laid for the rows' rooms (marked with the room's id) whose centre
        /// does not lie in their room.
        /// </summary>
        public static void M_AndFloorDeleteFor1FubFloor(List<ListOfAll> rows, Document doc)
        {
            using (Transaction t = new Transaction(doc, "Delete Floor"))
            {
                t.Start();
                foreach (ListOfAll row in rows)
                {
                    Room room = Func.GetRoomBack(row.ID, doc);
                    foreach (Floor floor in new FilteredElementCollector(doc).OfClass(typeof(Floor)).Cast<Floor>().Where(f => f.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString() == row.ID.ToString()).ToList())
                    {
                        BoundingBoxXYZ box = floor.get_BoundingBox(null);
                        XYZ centre = new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, box.Max.Z);
                        if (room == null || !room.IsPointInRoom(centre))
                        {
                            doc.Delete(floor.Id);
                        }
                    }
                }
                t.Commit();
            }
        }
    }
}
