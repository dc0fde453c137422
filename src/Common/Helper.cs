using System;
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Revit.DB;

namespace RevitTools.Helper
{
    public static class Helper
    {
        /// <summary>
        /// The current local date and time, as reports show it.
        /// </summary>
        public static string CurrentDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    /// <summary>
    /// Names the tools give to what they create.
    /// </summary>
    public static class DefaultSettings
    {
        /// <summary>
        /// The 3D view the geometry export reuses or creates.
        /// </summary>
        public static string ET_VIEW3D_NAME => PanelCivil3D.GeometryExport.Localization.ViewName;
    }

    /// <summary>
    /// The project information of the document last loaded, by parameter name.
    /// </summary>
    public static class ProjectData
    {
        public static Dictionary<string, string> ProjectDataDictionary { get; } = new Dictionary<string, string>();

        public static void Load(Document document)
        {
            ProjectDataDictionary.Clear();
            foreach (Parameter parameter in document.ProjectInformation.Parameters)
                ProjectDataDictionary[parameter.Definition.Name] = parameter.AsValueString() ?? "";
        }
    }
}

namespace RevitTools.Helper.Logger
{
    /// <summary>
    /// Writes what the tools report to the trace listeners.
    /// </summary>
    public static class Log
    {
        public static void Information(string message)
        {
            Trace.WriteLine($"{DateTime.Now:s} {message}");
        }
    }
}
