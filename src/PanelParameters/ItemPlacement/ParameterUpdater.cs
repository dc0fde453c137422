using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Events;

namespace RevitTools.PanelParameters.ItemPlacement
{
    public partial class ParameterUpdater : IUpdater
    {
        private UpdaterId _uid;

        public Document Document;

        public UpdaterProperties UpdaterProperties;

        public List<ElementId> ElementsToWatch;

        public Boolean IsActive = false;

        public ParameterUpdater(AddInId guid, Document document)
        {
            // Revit identifies the updater by the add-in id plus this GUID. Changing the GUID
            // makes it a different updater.
            _uid = new UpdaterId(guid, new Guid("6EB01005-D22B-4BA6-9A3E-6ADEC4301CDA"));
            Document = document;
            UpdaterProperties = new UpdaterProperties();
            ElementsToWatch = new List<ElementId>();
        }

        /// <summary>
        /// LinkedBuildings does nothing here. Other modes act only when exactly one element was
        /// added in the transaction, so a batch of several additions is skipped entirely.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            if (UpdaterProperties.BuildingProperty == BuildingProperty.None)
            {
            }
            else
            {
                FilteredElementCollector elementCollector = new FilteredElementCollector(Document, data.GetAddedElementIds());
                foreach (Element familyInstance in elementCollector)
                {
                    if (data.GetAddedElementIds().Count == 1)
                    {
                        // Duct placeholders are never labelled.
                        if (familyInstance.Category?.Id.IntegerValue != (int)BuiltInCategory.OST_PlaceHolderDucts)
                        {
                            ElementContainer container = new ElementContainer(familyInstance);
                            SetParameter(container);
                        }
                    }
                }
            }
        }

        public string GetAdditionalInformation()
        {
            return "This updater sets LIP_RoomName and LIP_RoomNumber Yay!";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.FloorsRoofsStructuralWalls; ;
        }

        public UpdaterId GetUpdaterId()
        {
            return _uid;
        }

        public string GetUpdaterName()
        {
            return "LIP_Label FI";
        }


        public void EnableUpdater()
        {
            RegisterUpdater();
        }

        public void DisableUpdater()
        {
            UnregisterUpdater();
        }


        void RegisterUpdater()
        {
            try
            {

                UpdaterRegistry.RegisterUpdater(this);

                // The trigger covers additions in the categories of all watched elements.
                // Any failure, such as an empty ElementsToWatch or an updater that is already
                // registered, is swallowed, and IsActive is then left unset.
                UpdaterRegistry.AddTrigger(_uid, Document, new ElementMulticategoryFilter(ElementsToWatch.Select(id => Document.GetElement(id).Category.Id).Distinct().ToList()), Element.GetChangeTypeElementAddition());

                IsActive = true;
            }
            catch { }

        }

        public void UnregisterUpdater()
        {
            // Removes the registration and its triggers, then clears the flag.
            if (UpdaterRegistry.IsUpdaterRegistered(_uid))
                UpdaterRegistry.UnregisterUpdater(_uid);
            IsActive = false;
        }


        public void AddElements(List<ElementId> idElements)
        {
            try
            {
                // ElementsToWatch keeps accumulating, and the trigger covers the categories of
                // all watched ids. Failures are swallowed.
                ElementsToWatch.AddRange(idElements);

                AddTrigger(ElementsToWatch);
            }
            catch
            {

            }
        }

        public void AddTrigger(List<ElementId> elementsToWatch)
        {
            try
            {
                // Clearing first keeps a single trigger. The finally block re-adds it
                // even if removal throws.
                UpdaterRegistry.RemoveAllTriggers(_uid);
            }
            catch { }

            finally
            {
                UpdaterRegistry.AddTrigger(_uid, Document, new ElementMulticategoryFilter(elementsToWatch.Select(id => Document.GetElement(id).Category.Id).Distinct().ToList()), Element.GetChangeTypeElementAddition());
            }
        }

        public void RefreshTrigger()
        {
            UpdaterRegistry.RemoveAllTriggers(_uid);
        }

        private void ChangedElement(ElementId idElement)
        {
        }

        public static ParameterUpdater GetDocumentUpdater(Document document)
        {
            // Matches documents by hash code.
            ParameterUpdater retVal = Service.Updaters.FirstOrDefault(x => x.Document.GetHashCode().Equals(document.GetHashCode()));
            return retVal;
        }

        public static void UpdaterControl()
        {
            Document doc = Service.UIDocument.Document;


            ParameterUpdater document = GetDocumentUpdater(doc);
            if (document != null)
            {
                document.DisableUpdater();
                Service.Updaters.Remove(document);
            }
        }

        /// <summary>
        /// Drops the closing document's updater from the list so it is not found again for that
        /// document.
        /// </summary>
        public static void DocumentClosingEvent(object sender, DocumentClosingEventArgs args)
        {
            Document document = args.Document;

            var parameterUpdater = GetDocumentUpdater(document);
            if (parameterUpdater != null)
            {
                parameterUpdater.DisableUpdater();
                Service.Updaters.Remove(parameterUpdater);
            }
        }
    }
}
