using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Information about the parameter.
    /// </summary>
    public class ParameterProperties
    {
        // ******************************************************************************* //
        // PRIVATE FIELDS
        // ******************************************************************************* //
        public Definition Definition;
        public string Name;
        public ElementParameterType Type;
        public bool CreateAsInstance;
        public bool UseUpdater;
        public bool UpdateExistingValues;
        public bool OnlyEmptyValues;

        // ******************************************************************************* //
        // PUBLIC PROPERTIES
        // ******************************************************************************* //

        public string ParameterName => Name ?? Definition?.Name;
        /// <summary>
        /// Needs a Definition, so this throws for instances built from a name alone.
        /// </summary>
        public ForgeTypeId ParameterType => Definition.GetDataType();
        /// <summary>
        /// Also requires the Definition to be an InternalDefinition, or the cast throws.
        /// </summary>
        public BuiltInParameterGroup ParameterGroup => ((InternalDefinition)Definition).ParameterGroup;

        // ******************************************************************************* //
        // CONSTRUCTOR
        // ******************************************************************************* //

        public ParameterProperties()
        {
        }

        public ParameterProperties(Definition definition)
        {
            Definition = definition;
            Name = definition.Name;
        }

        public ParameterProperties(string parameterName)
        {
            Name = parameterName;
        }
    }
}
