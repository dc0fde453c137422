using System;
using System.Collections.Generic;
using System.Linq;
using RevitTools.PanelParameters.ElementLevel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementLevel
{
    public static class Extensions
    {
        /// <summary>
        /// Filter an element list to get non system elements.
        /// </summary>
        /// <param name="elements">Elements to filter.</param>
        /// <returns>Non system elements.</returns>
        public static List<Element> Filter(this List<Element> elements)
        {
            // The null-category check must come first, because HasMaterialQuantities is read on
            // the category.
            return elements
                .Where(element => element.Category != null)
                .Where(element => element.Category.HasMaterialQuantities)
                .ToList();
        }

        /// <summary>
        /// Obtiene el nivel de un elemento a partir de su id.
        /// </summary>
        /// <param name="idHost">Id del elemento</param>
        /// <returns></returns>
        public static ElementId GetHostLevel(this ElementId idHost)
        {
            DBManager dBManager = new DBManager();
            dBManager.PopulateTypesAndElements(idHost.GetElement());

            return dBManager.GetHostLevel();
        }

        /// <summary>
        /// Devuelve un elemento a partir de la id del elemento.
        /// </summary>
        /// <param name="idElement">Id del elemento para encontrar.</param>
        /// <returns>Elemento con la id a buscar.</returns>
        public static Element GetElement(this ElementId idElement)
        {
            return idElement
                .CreateDBManager()
                .Element;
        }
        /// <summary>
        /// Midpoint of the top and bottom Z, times 0.3048. For example, top 10 and bottom 0 give 5
        /// × 0.3048 = 1.524.
        /// </summary>
        public static DBManager CreateDBManager(this ElementId idElement)
        {
            return new DBManager(Database.Semantic.Document.GetActiveAsReturned().GetElement(idElement));
        }

        /// <summary>
        /// The text of a parameter, or the value it shows; a missing parameter is empty.
        /// </summary>
        public static string GetParameterAsString(this Element element, Parameter parameter)
        {
            return parameter == null ? string.Empty : parameter.StorageType == StorageType.String ? parameter.AsString() ?? string.Empty : parameter.AsValueString();
        }

        /// <summary>
        /// Takes the shared parameter of this GUID out of the project.
        /// </summary>
        public static void DeleteParameter(this Element element, Guid guid)
        {
            var iterator = element.Document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                if ((iterator.Key as ExternalDefinition)?.GUID == guid)
                {
                    element.Document.ParameterBindings.Remove(iterator.Key);
                    return;
                }
            }
        }

        public static double GetCenterElevation(this Element element)
        {

            XYZ top = new DBManager(element).ElementTop;
            XYZ bottom = new DBManager(element).ElementBottom;

            return ((top.Z + bottom.Z) / 2) * 0.3048; // Convert from feet to meters!

        }

        /// <summary>
        /// Gets if an element list contains a specfic element id.
        /// </summary>
        /// <param name="elements">Element list</param>
        /// <param name="elementToSearch">Element id to search.</param>
        /// <returns>A boolean.</returns>
        public static bool ContainsItem(this List<Element> elements, ElementId elementToSearch)
        {
            // Linear scan comparing ids with Equals.
            return elements.Where(elem => elem.Id.Equals(elementToSearch)).Any();
        }

        /// <summary>
        /// Retrieve modification informa from the updater. Duplicated and created elements are not considered.
        /// </summary>
        /// <param name="data">Updater information.</param>
        /// <returns>Modified and deleted element ids of th updater.</returns>
        public static List<ElementId> GetDataElements(this UpdaterData data)
        {
            // Added element ids are not included, so additions raise Execute without yielding
            // those elements here. Deleted ids no longer resolve to elements.
            List<ElementId> modifiedElements = data.GetModifiedElementIds().ToList();
            List<ElementId> deletedElements = data.GetDeletedElementIds().ToList();

           return modifiedElements
                .Concat(deletedElements)
                .ToList();
        }
    }
}
