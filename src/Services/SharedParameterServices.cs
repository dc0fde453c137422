using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.Services
{
    /// <summary>
    /// The document and application the parameter manager works on, set when its window opens.
    /// </summary>
    public class SharedParameterServices
    {
        public static SharedParameterServices Instance { get; } = new SharedParameterServices();

        public Document Document { get; set; }
        public Application Application { get; set; }
    }

    /// <summary>
    /// A definition of the shared parameter file and whether the file shows it.
    /// </summary>
    public class DefinitionAndVisible
    {
        public ExternalDefinition Definition { get; set; }
        public bool Visible { get; set; }
    }

    public static class SharedParameterExtensions
    {
        /// <summary>
        /// Every definition of the application's shared parameter file, group by group; empty when
        /// no file is set or it can't be read.
        /// </summary>
        public static List<DefinitionAndVisible> GetSharedDefinitions(this Application application)
        {
            DefinitionFile file = application?.OpenSharedParameterFile();
            if (file == null)
                return new List<DefinitionAndVisible>();
            return file.Groups.SelectMany(group => group.Definitions.OfType<ExternalDefinition>())
                .Select(definition => new DefinitionAndVisible { Definition = definition, Visible = definition.Visible }).ToList();
        }
    }

    public enum ErrorIDs
    {
        elementsAreNull
    }

    /// <summary>
    /// Reports the parameter manager's errors to the log.
    /// </summary>
    public class PanelManagerWarmupServices
    {
        public static PanelManagerWarmupServices Instance { get; } = new PanelManagerWarmupServices();

        public void WriteError(ErrorIDs error)
        {
            System.Diagnostics.Trace.WriteLine($"{System.DateTime.Now:s} ParameterManager: {error}");
        }
    }
}
