using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Actualizer for the level of every element of the document
    /// </summary>
    public class Updater : IUpdater
    {
        /// <summary>
        /// Active document.
        /// </summary>
        public Document Document;

        private UpdaterId UpdaterID;
        private ParameterProperties Properties;

        public Updater(AddInId id, Document document)
        {
            Document = document;

            // This GUID, with the add-in id, identifies the updater to UpdaterRegistry. It must
            // stay constant for registration and triggers to refer to the same updater.
            UpdaterID = new UpdaterId(id, new Guid("8DABA7EA-4441-4841-B39D-04E9EDC817ED"));
        }

        public string GetAdditionalInformation()
        {
            return "Updater Info";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.FreeStandingComponents;
        }

        public UpdaterId GetUpdaterId()
        {
            return UpdaterID;
        }

        public string GetUpdaterName()
        {
            return "Updater for level elements";
        }

        /// <summary>
        /// Each element is handled on its own. Exceptions are swallowed, so one failing element
        /// does not stop the rest.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            Database.Semantic.Document.Active = Document;
            List<Element> elements = GetModifiedElements(data);

            if (elements == null)
            {
                return;
            }

            foreach (Element element in elements)
            {
                try
                {
                    // Passing true selects the updater branches of WriteToParameter's suffix
                    // logic.
                    new ElementContainer(element).WriteToParameter(Properties, true);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns null only for null data. Otherwise it returns elements of the listed categories
        /// that pass the inverted system-name filter.
        /// </summary>
        private List<Element> GetModifiedElements(UpdaterData data)
        {
            if (data == null)
            {
                return null;
            }

            List<ElementFilter> elementFilters = new List<ElementFilter>();

            ElementMulticategoryFilter elementCategoryFilter = new ElementMulticategoryFilter(new[]
            {
                           BuiltInCategory.OST_PipeAccessory,
                           BuiltInCategory.OST_ElectricalFixtures,
                           BuiltInCategory.OST_PlumbingFixtures,
                           BuiltInCategory.OST_DuctTerminal,
                           BuiltInCategory.OST_SprinklerPipeDrop,
                           BuiltInCategory.OST_Sprinklers,
                           BuiltInCategory.OST_FabricationDuctwork,
                           BuiltInCategory.OST_DuctCurves,
                           BuiltInCategory.OST_FabricationHangers,
                           BuiltInCategory.OST_MechanicalEquipment
            });

            elementFilters.Add(elementCategoryFilter);

            // The final true inverts the filter, so elements that the six begins-with rules match
            // are excluded.
            ElementParameterFilter elementParameterFilter = new ElementParameterFilter(new FilterRule[]
            {
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "E0003", true),
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "C0003", true),
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "F0003", true),
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "V0003", true),
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "X0003", true),
                ParameterFilterRuleFactory.CreateBeginsWithRule(new ElementId((int)BuiltInParameter.RBS_SYSTEM_NAME_PARAM), "L0003", true)

            }, true);

            elementFilters.Add(elementParameterFilter);


            LogicalAndFilter logicalAndFilter = new LogicalAndFilter(elementFilters);

            // Deleted ids resolve to null here and are dropped by the filter below.
            List<Element> baseElements = data
                .GetDataElements()
                .Select(id => Document.GetElement(id))
                .ToList();

            return baseElements
                .Where(element => element != null && logicalAndFilter.PassesFilter(element))
                .ToList();
        }

        /// <summary>
        /// Returns false for null properties, family documents or any exception. Properties are
        /// stored before triggers are added and the updater registered.
        /// </summary>
        public bool EnableUpdater(ParameterProperties properties)
        {
            try
            {
                if (properties == null)
                {
                    return false;
                }

                if (Document.IsFamilyDocument)
                {
                    return false;
                }

                Properties = properties;
                RegisterUpdater();
                AddTrigger();
              
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        public bool DisableUpdater()
        {
            try
            {
                UnregisterUpdater();

                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Clears this document's triggers first, so repeated calls do not stack them. Triggers
        /// then cover geometry changes, each listed parameter, and additions or deletions, all
        /// limited to categoryFilter.
        /// </summary>
        public void AddTrigger()
        {
            List<ElementId> parameterIds = new List<ElementId>
            {
                { new ElementId((int)BuiltInParameter.ELEM_REFERENCE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.IMPORT_BASE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.INSTANCE_ELEVATION_PARAM)},
                { new ElementId((int)BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.LEVEL_ELEV)},
                { new ElementId((int)BuiltInParameter.LEVEL_RELATIVE_ELEVATION_PARAM)},
                { new ElementId((int)BuiltInParameter.ROOM_LEVEL_ID)},
                { new ElementId((int)BuiltInParameter.RBS_REFERENCE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.RBS_START_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.ROOM_TEMPLATE_LEVEL_ID_PARAM)},
                { new ElementId((int)BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.SCHEDULE_BASE_LEVEL_OFFSET_PARAM)},
                { new ElementId((int)BuiltInParameter.SCHEDULE_TOP_LEVEL_OFFSET_PARAM)},
                { new ElementId((int)BuiltInParameter.SCHEDULE_LEVEL_PARAM)},
                { new ElementId((int)BuiltInParameter.WALL_BASE_CONSTRAINT)},
                { new ElementId((int)BuiltInParameter.WALL_BASE_OFFSET)},
                { new ElementId((int)BuiltInParameter.WALL_HEIGHT_TYPE)}
            };

            List<ElementId> categoryIds = new List<ElementId>
            {
                { new ElementId((int)BuiltInCategory.OST_PipeAccessory)},
                { new ElementId((int)BuiltInCategory.OST_PlumbingFixtures)},
                { new ElementId((int)BuiltInCategory.OST_Sprinklers)},
                { new ElementId((int)BuiltInCategory.OST_SprinklerPipeDrop)},
                { new ElementId((int)BuiltInCategory.OST_Lines)},
                { new ElementId((int)BuiltInCategory.OST_Cornices)},
                { new ElementId((int)BuiltInCategory.OST_DuctCurves)},
                { new ElementId((int)BuiltInCategory.OST_DuctTerminal)},
                { new ElementId((int)BuiltInCategory.OST_FabricationDuctwork)},
                { new ElementId((int)BuiltInCategory.OST_FabricationHangers)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalCircuit)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalFixtures)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalEquipment)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalCircuitNotification)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalFixtureTags)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalLoadClassifications)},
                { new ElementId((int)BuiltInCategory.OST_ElectricalEquipment)},
                { new ElementId((int)BuiltInCategory.OST_Wire)},
                { new ElementId((int)BuiltInCategory.OST_Conduit)},
                { new ElementId((int)BuiltInCategory.OST_ConduitTags)},
                { new ElementId((int)BuiltInCategory.OST_ConduitFitting)},
                { new ElementId((int)BuiltInCategory.OST_Grids)},
                { new ElementId((int)BuiltInCategory.OST_Levels)},
                { new ElementId((int)BuiltInCategory.OST_Walls)},
                { new ElementId((int)BuiltInCategory.OST_Stairs)},
                { new ElementId((int)BuiltInCategory.OST_RailingSystem)},
                { new ElementId((int)BuiltInCategory.OST_Pipe)},
                { new ElementId((int)BuiltInCategory.OST_Furniture)},
                { new ElementId((int)BuiltInCategory.OST_FurnitureSystems)},
                { new ElementId((int)BuiltInCategory.OST_Levels)},
                { new ElementId((int)BuiltInCategory.OST_MultiCategoryAnnoSymbols)},
                { new ElementId((int)BuiltInCategory.OST_FlexPipe)},
                { new ElementId((int)BuiltInCategory.OST_FlexDuctCurves)},
                { new ElementId((int)BuiltInCategory.OST_MechanicalEquipment)},
                { new ElementId((int)BuiltInCategory.OST_MechanicalEquipmentTags)},
                { new ElementId((int)BuiltInCategory.OST_MechanicalEquipmentSet)}
            };

            ElementMulticategoryFilter categoryFilter = new ElementMulticategoryFilter(categoryIds);

            UpdaterRegistry.RemoveDocumentTriggers(UpdaterID, Document);

            // Change:
            UpdaterRegistry.AddTrigger(UpdaterID, Document, categoryFilter, Element.GetChangeTypeGeometry());

            // Change; ParameterId from list above, all categories
            foreach (ElementId parameterId in parameterIds)
            {
                UpdaterRegistry.AddTrigger(UpdaterID, Document, categoryFilter, Element.GetChangeTypeParameter(parameterId));
            }

            UpdaterRegistry.AddTrigger(UpdaterID, Document, categoryFilter, ChangeType.ConcatenateChangeTypes(Element.GetChangeTypeElementAddition(), Element.GetChangeTypeElementDeletion()));
        }

        /// <summary>
        /// Vuelve a antiguardar los triggers
        /// </summary>
        public void RefreshTrigger()
        {
            // Triggers are added only when the updater is not yet registered. Registration then
            // always runs.
            if (!UpdaterRegistry.IsUpdaterRegistered(UpdaterID, Document))
            {
                RegisterUpdater();
                AddTrigger();
            }
        }

        /// <summary>
        /// Registra el disparador, debe pertinente antes comprobar que esté activa.
        /// </summary>
        private void RegisterUpdater()
        {
            UpdaterRegistry.RegisterUpdater(this, Document);
        }

        /// <summary>
        /// Elimina el disparador.
        /// </summary>
        public void UnregisterUpdater()
        {
            UpdaterRegistry.UnregisterUpdater(UpdaterID, Document);
        }
    }
}
