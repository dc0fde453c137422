// Stand-in for Revit's API (Autodesk.Revit.UI: application, documents, selection, dialogs), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Cancelled = 1, Succeeded = 0, Failed = -1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; set; }
    }

    public partial class UIApplication
    {
        public UIApplication(Document document = null)
        {
            if (document != null)
                ActiveUIDocument = new UIDocument(document);
        }
        public UIDocument ActiveUIDocument { get; set; }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }
        public View ActiveView { get => Document.ActiveView; set => Document.ActiveView = value; }
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8 }

    /// <summary>Writes its text to standard output and returns the default button.</summary>
    public partial class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            return TaskDialogResult.Ok;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The selection and picks: they return what a test or the example set.</summary>
    public partial class Selection
    {
        List<ElementId> selected = new List<ElementId>();

        /// <summary>Stand-in only: the points the user will pick, in order. An empty queue is an Esc.</summary>
        public Queue<XYZ> PointsToPick { get; } = new Queue<XYZ>();

        public ICollection<ElementId> GetElementIds() => selected.ToList();
        public void SetElementIds(ICollection<ElementId> ids) => selected = ids.ToList();

        public XYZ PickPoint(string statusPrompt)
        {
            if (PointsToPick.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return PointsToPick.Dequeue();
        }
    }
}
