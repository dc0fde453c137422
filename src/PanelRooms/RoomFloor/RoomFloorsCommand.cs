using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.ApplicationServices;

using Application = Autodesk.Revit.ApplicationServices.Application;
using Document = Autodesk.Revit.DB.Document;

namespace RevitTools.PanelRooms.RoomFloor
{
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class RoomFloorsCommand : RevitTools.Common.CommandProxy, IExternalCommand
{
    private List<Int32> TouchingElements;
    public static UIApplication UIApplication;
    public static UIDocument UIDocument;
    public static Document Document;

    /// <summary>
    /// Marks each room (the selected ones, else all placed rooms) in its parameter
    /// "RF_IsRoomFloor": 1 when a floor bears it, else 0. The parameter is bound to rooms first
    /// where they lack it.
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        InitializeProperties(commandData.Application);
        Dictionary<Element, List<ElementId>> roomFloors = FindRoomBoundingFloors(ref message);
        if (roomFloors.Count == 0)
        {
            TaskDialog.Show(Localization.RoomFloor, message);
            return Result.Cancelled;
        }

        using (Transaction transaction = new Transaction(Document, Localization.RoomFloor))
        {
            transaction.Start();
            if (roomFloors.Keys.Any(room => GetRoomParameter(room as Room) == null))
            {
                CreateParameter(Document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms), "RF_IsRoomFloor");
            }
            foreach (KeyValuePair<Element, List<ElementId>> roomFloor in roomFloors)
            {
                GetRoomParameter(roomFloor.Key as Room)?.Set(roomFloor.Value.Count > 0 ? 1 : 0);
            }
            transaction.Commit();
        }

        TaskDialog.Show(Localization.RoomFloor, Localization.RoomFloorsCreated);
        return Result.Succeeded;
    }

    private static void InitializeProperties(UIApplication uiApplication)
    {
        UIApplication = uiApplication;
        UIDocument = uiApplication.ActiveUIDocument;
        Document = UIDocument.Document;
    }

    /// <summary>
    /// Funkce získá parametr místnosti požadované hodnoty
    /// </summary>
    public Parameter GetRoomParameter(Room room)
    {
        return room.LookupParameter("RF_IsRoomFloor");
    }

    /// <summary>
    /// Binds a parameter from the shared parameter file group "Reportované parametry" to instances
    /// of one category. It needs a shared parameter file set in Revit and an open transaction. A
    /// missing file, group or parameter name leaves a null that later lines dereference.
    /// </summary>
    private bool CreateParameter(Category category, string parameterName)
    {
        DefinitionFile definitionFile = Document.Application.OpenSharedParameterFile(); // otevře soubor parametrů
        DefinitionGroup definitionGroup = definitionFile.Groups.get_Item("Reportované parametry"); // získá skupinu parametrů ze sdíleného parametru

        Definition definition = definitionGroup.Definitions.get_Item(parameterName); // získá parametr

        CategorySet categorySet = Document.Application.Create.NewCategorySet();
        categorySet.Insert(category);
        InstanceBinding receptor = Document.Application.Create.NewInstanceBinding(categorySet); // vytvoří vazební vrchol do projektu
        // Insert returns false when the definition is already bound, so the result is true only
        // for a new binding.
        bool functioned = Document.ParameterBindings.Insert(definition, receptor, BuiltInParameterGroup.PG_DATA); // přidá vazbu parametrů

        return false || functioned;
    }

    /// <summary>
    /// Each room with the floors that bear it at its point, and the floors joined to those.
    /// Without rooms the message says so and the result is empty.
    /// </summary>
    public Dictionary<Element, List<ElementId>> FindRoomBoundingFloors(ref string message)
    {
        Dictionary<Element, List<ElementId>> result = new Dictionary<Element, List<ElementId>>();
        TouchingElements = new List<Int32>();
        foreach (Element room in GetRoomsElements())
        {
            List<Floor> floors = GetTouchingFloor(Document, Document.ActiveView, room, (room.Location as LocationPoint).Point);
            floors.AddRange(floors.SelectMany(FindJoinedFloor).ToList());
            result[room] = floors.Select(f => f.Id).Distinct().ToList();
            TouchingElements.AddRange(result[room].Select(id => id.IntegerValue));
        }
        if (result.Count == 0)
        {
            message = Localization.NoRoomsInProject;
        }
        return result;
    }

    public List<Floor> FindJoinedFloor(Floor fl)
    {
        return JoinGeometryUtils.GetJoinedElements(fl.Document, fl).Select(id => fl.Document.GetElement(id)).OfType<Floor>().ToList();
    }

    /// <summary>
    ///  Získá elementy místností v projektu
    /// </summary>
    public List<Element> GetRoomsElements()
    {
        var result = UIDocument.Selection.GetElementIds().Select(id => Document.GetElement(id)).OfType<Room>().Cast<Element>().ToList();
        if (result.Count == 0)
        {
            result = new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_Rooms).WhereElementIsNotElementType().OfType<Room>().Cast<Element>().ToList();
        }
        // Unplaced rooms have no point to stand on.
        return result.Where(room => room.Location is LocationPoint).ToList();
    }

    /// <summary>
    /// Získá transformaci stropu
    /// </summary>
    /// <param name="floor">Stropní entita, kterou chceme transformovat.</param>
    /// <returns>Transformační matice stropní entity.</returns>
    public Transform GenerateFloorTransform(Floor floor)
    {
        // First() throws when the floor has no dependent elements. The first one supplies the
        // reference direction.
        IList<ElementId> list = floor.GetDependentElements(null);
        Element element = floor.Document.GetElement(list.First<ElementId>());
        XYZ direction = new XYZ(-1, 0, 0);
        XYZ normalized = floor.GetVerticalProjectionDirectionOfSlabShapeEditing().Normalize();
        XYZ normalized2 = element.GetTransform().OfVector(direction).Normalize();
        // The rotation angle is taken between Z and the sum of the slab projection direction and
        // the rotated -X. For example, (0,0,1) + (1,0,0) = (1,0,1) gives 45°.
        XYZ from = normalized + normalized2;
        XYZ to = XYZ.BasisZ;
        Transform transform = Transform.Identity;
        XYZ viewDirection = floor.Document.ActiveView.GetViewDirection(normalized2);
        double num = from.AngleTo(to);
        // When the view direction lies within 1e-5 of parallel to Z, the rotation is about the
        // view direction. Otherwise it is about from × Z through the origin.
        if (1.0 - Math.Abs(XYZ.BasisZ.DotProduct(viewDirection)) < 1.0E-05)
        {
            transform = Transform.CreateRotation(viewDirection, num);
        }
        else
        {
            transform = Transform.CreateRotationAtPoint(from.CrossProduct(XYZ.BasisZ).Normalize(), num, XYZ.Zero);
        }
        return transform;
    }

    /// <summary>
    /// The floors whose top lies at the origin's height (within 0.01 ft) and whose extent in plan
    /// holds the origin.
    /// </summary>
    public List<Floor> GetTouchingFloor(Document document, View view, Element pElem, XYZ origin)
    {
        return new FilteredElementCollector(document).OfClass(typeof(Floor)).Cast<Floor>().Where(floor =>
        {
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            return box != null && floor.Id != pElem.Id && Math.Abs(box.Max.Z - origin.Z) < 0.01
                && box.Min.X <= origin.X && origin.X <= box.Max.X && box.Min.Y <= origin.Y && origin.Y <= box.Max.Y;
        }).ToList();
    }

}

}
