using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using RevitTools.Common;

namespace RevitTools.Internal
{
    /// <summary>
    /// Contains the data and functions that refer to the entire document.
    /// Collects data about the document to avoid having to call Revit API repeatedly.
    /// </summary>
    public class DocumentData
    {
        public Document Document;
        public AddInId AddInId;
        public DocumentEvents Events;
        public ParameterManager ParameterManager;


        /// <summary>
        /// Each instance creates its own events and parameter manager, so subscriptions do not
        /// carry over between documents.
        /// </summary>
        public DocumentData(Document document, AddInId idAddin)
        {
            InitializeProperties(document, idAddin);
        }

        private void InitializeProperties(Document document, AddInId idAddin)
        {
            Document = document;
            AddInId = idAddin;
            Events = new DocumentEvents();
            ParameterManager = new ParameterManager();

        }
    }

    /// <summary>
    /// Relays document notifications to subscribers. Each raise method passes a null sender, so
    /// handlers must take any context from the event arguments.
    /// </summary>
    public class DocumentEvents
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<RevitAPIPreDocEventArgs> DocumentSaving;
        /// <summary>
        /// This is a plain EventHandler, so subscribers get the closing arguments only as EventArgs
        /// and must cast them to reach document details.
        /// </summary>
        public event EventHandler DocumentClosing;

        public void DocumentChangedEvent(DocumentChangedEventArgs e)
        {
            DocumentChanged?.Invoke(null, e);
        }

        public void DocumentSavingEvent(RevitAPIPreDocEventArgs e)
        {
            DocumentSaving?.Invoke(null, e);
        }

        public void DocumentClosingEvent(DocumentClosingEventArgs e)
        {
            DocumentClosing?.Invoke(null, e);
        }
    }
}
