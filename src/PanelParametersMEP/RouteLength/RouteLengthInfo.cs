/*
 * Turns a set of picked element ids into ElementBasic records and the list of distinct MEP systems
 * they belong to, which Result then reports on. IsValidInput runs the steps in a fixed order:
 * build the records, collect the systems, then require at least one record. Each record takes its
 * connectors from a family instance's MEP model, and its system from the element's MEP curve or
 * else from the first connector that has one. The document and ids are static, so constructing
 * another instance replaces them for all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// RouteLengthInfo calculation class
    /// </summary>
    public class RouteLengthInfo
    {
        private static Document Document;
        private static ICollection<ElementId> IdElements;
        public List<MEPSystem> MEPSystems;
        /// <summary>
        /// SetBasicElements only appends to this list and never clears it, so a second validation
        /// on the same instance adds every element again.
        /// </summary>
        private List<ElementBasic> basicElements = new List<ElementBasic>();

        /// <summary>
        /// Get and set BasicElements
        /// </summary>
        public List<ElementBasic> BasicElements
        {
            get => basicElements;
            set => basicElements = value;
        }

        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="document"></param>
        /// <param name="idElements"></param>
        public RouteLengthInfo(Document document, ICollection<ElementId> idElements)
        {
            Document = document;
            IdElements = idElements;
        }

        /// <summary>
        /// Only the first step can fail with its own message; collecting systems always succeeds,
        /// and an empty id list passes both and fails at the count check.
        /// </summary>
        public bool IsValidInput(out string msg)
        {
            switch (SetBasicElements(out msg))
            {
                case true:
                    switch (GetUniqueMepSystems(out msg))
                    {
                        case true:
                            switch (IsNonZeroBasicElements())
                            {
                                case true:
                                    return true;
                                case false:
                                    msg = "BasicElements count is 0";
                                    return false;
                            }
                            break;
                        case false:
                            return false;
                    }
                    break;
                default:
                    return false;
            }

            msg = "Unhandle case in rouut";
            return false;
        }

        /// <summary>
        /// Set BasicElements and validate all the pre-selection items
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SetBasicElements(out string msg)
        {
            msg = string.Empty;
            var connectorSet = default(List<Connector>);
            var mepCurve = default(MEPCurve);
            var mepSystem = default(MEPSystem);
            bool isValidMepcurve;

            // Elements are processed in id order and each one is added; a rejected category stops
            // the loop but keeps the records already added.
            foreach (var item in IdElements)
            {
                var element = Document.GetElement(item);

                switch (element?.Category.Name)
                {
                    // Any element in one of these three categories rejects the whole selection.
                    case "MechanicalEquipmentSet":
                    case "Leitungen":
                    case "Leitungsverlegung":
                        msg = "Invalid selection.";
                        return false;
                }

                // An element that is not a family instance passes a null model and gets an empty
                // connector list back.
                ElementsProperties.SetConnectorsByMepModel(
                    (element as FamilyInstance)?.MEPModel,
                    out connectorSet,
                    out Exception _);

                // The out parameters overwrite every loop variable on each pass, so nothing
                // carries over from the previous element.
                isValidMepcurve = ElementsProperties.SetMepCurve(
                    element,
                    out mepCurve,
                    out Exception _);

                // A curve's own system wins; other elements use the first connector that has one,
                // and may end with none.
                switch (isValidMepcurve)
                {
                    case true:
                        ElementsProperties.SetMepSystemByMepCurve(
                            mepCurve,
                            out mepSystem,
                            out Exception _);
                        break;
                    case false:
                        ElementsProperties.SetMepSystem(
                            out mepSystem,
                            connectorSet,
                            out Exception _);
                        break;
                    default:
                        break;
                }

                var basicElement = new ElementBasic()
                {
                    Element = element,
                    ConnectorSet = connectorSet,
                    MEPCurve = mepCurve,
                    MEPSystem = mepSystem
                };
                basicElement.GetelementType();

                basicElements.Add(basicElement);
            }

            return true;
        }

        /// <summary>
        /// Validate basic elements items
        /// </summary>
        /// <returns></returns>
        private bool IsNonZeroBasicElements()
            => basicElements.Count != 0
                ? true
                : false;

        /// <summary>
        /// Get unique mep systems to Id elements input
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool GetUniqueMepSystems(out string msg)
        {
            msg = string.Empty;
            // Rebuilt on every call, so it reflects the current records only.
            MEPSystems = new List<MEPSystem>();
            basicElements
                .ForEach(t => 
                {
                    // Null systems are added too and survive Distinct as one null entry; e.g.
                    // records in systems A, A, B give [A, B].
                    MEPSystems.Add(t.MEPSystem);
                });

            MEPSystems = MEPSystems
                .Distinct()
                .ToList();

            return true;
        }
    }
}
