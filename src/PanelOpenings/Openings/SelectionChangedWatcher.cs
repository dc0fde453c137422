using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Revit tells no selection change: the watcher compares the selection whenever Revit is idle
    /// and raises SelectionChanged when it differs from the last one.
    /// </summary>
    public class SelectionChangedWatcher
    {
        private List<ElementId> lastSelection = new List<ElementId>();

        public event EventHandler SelectionChanged;

        public void Watch(UIApplication uiApp)
        {
            uiApp.Idling += (sender, e) =>
            {
                List<ElementId> selection = uiApp.ActiveUIDocument?.Selection.GetElementIds().ToList();
                if (selection == null || selection.SequenceEqual(lastSelection))
                    return;
                lastSelection = selection;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
        }
    }

    public static class SelectionChangedWatcherExtensions
    {
        /// <summary>
        /// Starts watching the selection for the openings pane.
        /// </summary>
        public static void handleApplicationIdling(this UIApplication uiApp)
        {
            CommandOtvory._selectionChangedWatcher.Watch(uiApp);
        }
    }
}
