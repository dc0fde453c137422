using System;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System.Runtime.CompilerServices;

namespace RevitTools.Internal
{
    public class ParentData
    {
        public EventHandler Watcher;
        public string AddIn;
        public int Panel;
        private string TabName;
        private string PanelName;

        private string GetPanelPattern()
        {
            // Both names are upper-cased, so tab "Tools" and panel "Views" give
            // "ID_PT_TOOLS_VIEWS". A null name throws.
            return "ID_PT_" + this.TabName.ToUpperInvariant() + "_" + this.PanelName.ToUpperInvariant();
        }

        /// <summary>
        /// The add-in and panel a ribbon item belongs to, as JSON.
        /// </summary>
        public string ToJson()
        {
            return System.Text.Json.JsonSerializer.Serialize(new { AddIn, Panel });
        }
    }
}
