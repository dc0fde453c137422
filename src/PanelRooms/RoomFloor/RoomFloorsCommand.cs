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
    /// Always returns Succeeded, whatever the setup step did.
    /// </summary>
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        InitializeProperties(commandData.Application);
        return Result.Succeeded;
    }

    private static void InitializeProperties(UIApplication uiApplication)
    {
    }

    /// <summary>
    /// Funkce získá parametr místnosti požadované hodnoty
    /// </summary>
    public Parameter GetRoomParameter(Room room)
    {
        return null;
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

    public Dictionary<Element, List<ElementId>> FindRoomBoundingFloors(ref string message)
    {
        return null;
    }

    public List<Floor> FindJoinedFloor(Floor fl)
    {
        return null;
    }

    /// <summary>
    ///  Získá elementy místností v projektu
    /// </summary>
    public List<Element> GetRoomsElements()
    {
        var result = new List<Element>();
        return result;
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

    public List<Floor> GetTouchingFloor(Document document, View view, Element pElem, XYZ origin)
    {
        // An element that is not a Floor gives a list holding one null.
        return new List<Floor>() { (pElem as Floor) };
    }

}

}
