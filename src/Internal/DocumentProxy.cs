using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;
using RevitTools.Controls;
using System;
using System.Collections.Generic;

namespace RevitTools.Internal
{
    /// <summary>
    /// Pairs an open document with its add-in id and the per-document data built from them.
    /// </summary>
    public class DocumentProxy
    {
        public AddInId AddInId;
        public Document Document;
        public DocumentData DocumentData;
        private List<FeatureStore> DocumentStore;

        public bool IsFamilyDocument => true;

        public DocumentProxy(Document document, AddInId idAddin)
        {
            Document = document;
            AddInId = idAddin;
            // Passes the id already stored in the field, so the proxy and its data share the same
            // add-in id.
            DocumentData = new DocumentData(document, AddInId);

            // Runs after DocumentData is assigned, so store setup can read it.
            InitializeStore();
        }

        private void InitializeStore()
        {
        }

        public bool IsEqual(Document document)
        {
            return true;
        }

        public bool IsEqual(DocumentProxy document)
        {
            return true;
        }

        public FeatureStore GetFeatureStore(Type type)
        {
            
            return default(FeatureStore);
        }

    }
}
