using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Collection of updaters for the level element.
    /// </summary>
    public class UpdaterCollection
    {
        private List<Updater> Updaters;

        public Updater ActiveUpdater;

        /// <summary>
        /// Elements written with the updater on.
        /// </summary>
        public HashSet<Element> NewElements = new HashSet<Element>();

        public UpdaterCollection()
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            Updaters = new List<Updater>();
        }

        private Updater GetDocumentUpdater(Document document)
        {
            return Updaters.Find(candidate => candidate.Document.FullPath == document.FullPath);
        }

        /// <summary>
        /// The direction is set at the document opening.
        /// </summary>
        /// <param name="document">Active document.</param>
        public void SetActiveUpdater(Document document)
        {
            // A document seen for the first time gets its updater.
            ActiveUpdater = GetDocumentUpdater(document);
            if (ActiveUpdater == null)
            {
                ActiveUpdater = new Updater(document.Application.ActiveAddInId, document);
                Updaters.Add(ActiveUpdater);
            }
        }

        /// <summary>
        /// Enables the active updater for the target parameter.
        /// </summary>
        /// <param name="properties">Target parameter.</param>
        public void SetupUpdater(ParameterProperties properties)
        {
            if (ActiveUpdater != null)
            {
                bool enabled = ActiveUpdater.EnableUpdater(properties);

                return;
            }
        }

        public void DisableUpdater()
        {
            ActiveUpdater?.DisableUpdater();
        }

        /// <summary>
        /// Remove any active (editable) updaters when a document is closing.
        /// </summary>
        /// <param name="sender">Active app.</param>
        /// <param name="args">Revit argument.</param>
        public void DocumentClosingEvent(object sender, DocumentClosingEventArgs args)
        {
            // Unregisters and removes the closing document's updater. Does nothing when none
            // matches.
            if (Updaters.Count == 0)
            {
                return;
            }

            Document document = args.Document;

            Updater activeUpdater = GetDocumentUpdater(document);

            if (activeUpdater == null)
            {
                return;
            }

            activeUpdater.DisableUpdater();

            Updaters.Remove(activeUpdater);
        }
    }
}
