/*
 * View model behind the route length dialog: it holds the report text and refreshes the confirm
 * state whenever that text changes. Construction stores the application and reads the active UI
 * document and its document into static fields shared by every instance. UpdateSelectedElements
 * prompts a pick and hands the ids to the RouteLength object assigned to routeLength, so that must
 * be set first. GetSelectedElements separately resolves ids from the current selection or, when it
 * is empty, from a new pick prompt.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using RevitTools.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    public class VM_RouteLength : DataContext
    {
        public static UIDocument UIDocument;
        public static Document Document;
        public static UIApplication UIApplication;
        private RouteLength _routeLength;
        private string _routeLengthContent;

        public RouteLength routeLength { get => _routeLength; set => _routeLength = value; }

        /// <summary>
        /// Set confirm button state
        /// </summary>
        private void RefreshConfirm()
        {
            // Errors are cleared before CanConfirm is raised, so CanConfirm is re-read after the
            // old errors are gone.
            this.Errors.Clear();
            this.OnPropertyChanged(nameof(this.CanConfirm));
            this.ClearError("");
        }

        public string RouteLengthContent
        {
            get => _routeLengthContent;
            set
            {
                Set(ref _routeLengthContent, value);
                // Runs after every assignment, even of the same text.
                RefreshConfirm();
            }
        }

        public VM_RouteLength(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            Start();
        }

        public void Start()
        {
            InitializeProperties(UIApplication);
        }

        public void InitializeProperties(UIApplication uiApplication)
        {
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        public bool UpdateSelectedElements()
        {
            this.RouteLengthContent = UpdateContentByPickElement();
            // Success means no error remained after the content was set.
            return !this.HasError;
        }

        /// <summary>
        /// Update the route length form content
        /// </summary>
        /// <returns></returns>
        private string UpdateContentByPickElement()
        {
            var curveFilter = new PreSelectionFilter();
            List<ElementId> idElements = new List<ElementId>();
            try
            {
                // A cancelled pick is swallowed and leaves the list empty, so GetContent reports
                // 'BasicElements count is 0'.
                idElements = UIDocument.Selection
                    .PickObjects(ObjectType.Element)
                    .Select(t => t.ElementId)
                    .ToList();
            }
            catch (Exception ex)
            {
            }
            // Throws if routeLength was never assigned; RouteLengthForm.Select assigns it.
            this.routeLength.IdElements = idElements;
            var result = this.routeLength.GetContent();
            return result;
        }

        /// <summary>
        /// Get selected elements
        /// </summary>
        /// <param name="elementsIds"></param>
        /// <returns></returns>
        public List<ElementId> GetSelectedElements(
            List<ElementId> elementsIds)
        {
            // Null means elements were preselected and no pick prompt was shown.
            var currentPickedElements = GetPrePickedElement(elementsIds);

            // If there is none there must be some active elements selected
            switch (currentPickedElements)
            {
                // Reached only when ids were already present, so GetPickedElements returns those
                // same ids.
                case null:
                    return GetPickedElements(
                        currentPickedElements,
                        elementsIds);
                default:
                    // After a fresh pick the list already holds the picked ids.
                    return elementsIds;
            }
        }

        /// <summary>
        /// Get pre-picked elements
        /// </summary>
        /// <param name="elementsIds"></param>
        /// <returns></returns>
        private IList<Reference> GetPrePickedElement(
            List<ElementId> elementsIds)
        {
            // Appends to the caller's list, so ids passed in count as a preselection even with
            // nothing selected.
            elementsIds.AddRange(UIDocument
                .Selection
                .GetElementIds());

            // An empty list triggers a new pick prompt, and the picked ids are added to the list.
            if (elementsIds.Count != 0)
                return null;
            // A cancelled prompt throws out through GetSelectedElements, as nothing here catches
            // it.
            var picked = UIDocument.Selection.PickObjects(
                      ObjectType.Element,
                      "Pick sets of elements and/or preferably Rebar component(s)");
            elementsIds.AddRange(picked.Select(r => r.ElementId));
            return picked;
        }

        /// <summary>
        /// Get picked elements
        /// </summary>
        /// <param name="currentPickedElements"></param>
        /// <param name="elementsIds"></param>
        /// <returns></returns>
        private List<ElementId> GetPickedElements(
            IList<Reference> currentPickedElements,
            List<ElementId> elementsIds)
        {
            // Null references with at least one id give the ids; no ids, or any references, give
            // null.
            switch (currentPickedElements)
            {
                case null:
                    switch (elementsIds.Count)
                    {
                        case 0:
                            return null;
                        default:
                            return elementsIds;
                    }
                default:
                    return null;
            }
        }
    }
}
