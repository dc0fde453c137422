// Stand-in for Revit's API (linked files and their reload, model paths, project information, open documents), written from this project's calls.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Revit.DB
{
    public partial class DocumentSet : IEnumerable<Document>
    {
        readonly List<Document> items = new List<Document>();
        public bool Insert(Document document) { if (items.Contains(document)) return false; items.Add(document); return true; }
        public int Size => items.Count;
        public IEnumerator<Document> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum PathType { Absolute, Relative, Server }

    public enum ExternalFileReferenceType { CADLink, DWFMarkup, Decal, RevitLink, KeynoteTable, AssemblyCodeTable, RevitTopographyLink }

    public partial class ModelPath
    {
        internal ModelPath(string path) { UserVisiblePath = path; }
        internal string UserVisiblePath { get; }
    }

    public static partial class ModelPathUtils
    {
        public static ModelPath ConvertUserVisiblePathToModelPath(string path) => new ModelPath(path);
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path.UserVisiblePath;
    }

    /// <summary>A link's path as it is saved (absolute or relative to the host model) and the path it resolves to.</summary>
    public partial class ExternalFileReference
    {
        readonly ModelPath path, absolutePath;

        public ExternalFileReference(ModelPath path, PathType pathType, ExternalFileReferenceType type, ModelPath absolutePath = null)
        {
            this.path = path;
            this.absolutePath = absolutePath ?? path;
            PathType = pathType;
            ExternalFileReferenceType = type;
        }

        public PathType PathType { get; }
        public ExternalFileReferenceType ExternalFileReferenceType { get; }
        public ModelPath GetPath() => path;
        public ModelPath GetAbsolutePath() => absolutePath;
    }

    public enum LinkLoadResultType { LinkLoaded, LinkNotFound, LinkOpenedInAnotherInstance }

    public partial class LinkLoadResult
    {
        internal LinkLoadResult(LinkLoadResultType type) { LoadResult = type; }
        public LinkLoadResultType LoadResult { get; }
    }

    public partial class RevitLinkType : ElementType
    {
        readonly ExternalFileReference reference;

        public RevitLinkType(ExternalFileReference reference) { this.reference = reference; }

        /// <summary>Stand-in only: how often the link was loaded again.</summary>
        public int ReloadCount { get; private set; }

        public ExternalFileReference GetExternalFileReference() => reference;

        /// <summary>Loads the linked file again; it can't run while a transaction is open.</summary>
        public LinkLoadResult Reload()
        {
            if (Document.IsModifiable)
                throw new Exceptions.InvalidOperationException("A transaction is open in the document.");
            if (!File.Exists(ModelPathUtils.ConvertModelPathToUserVisiblePath(reference.GetAbsolutePath())))
                return new LinkLoadResult(LinkLoadResultType.LinkNotFound);
            ReloadCount++;
            return new LinkLoadResult(LinkLoadResultType.LinkLoaded);
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Autodesk.Revit.DB.DocumentSet Documents { get; } = new Autodesk.Revit.DB.DocumentSet();
    }
}
