using System.IO;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Creates parameters (text unless another spec is given) through the shared parameter file, in
    /// the group the settings name, and binds them to categories of the document.
    /// </summary>
    public static class CreateSharedParameter
    {
        public static void CreateParameterinElementInstance(Element element, string parameterName)
        {
            var categories = new CategorySet();
            categories.Insert(element.Category);
            Bind(element.Document, parameterName, categories, true);
        }

        /// <summary>
        /// The definition of the name (created when the file lacks it), bound to the categories as
        /// an instance or a type parameter. A definition already bound keeps its binding.
        /// </summary>
        public static Definition Bind(Document document, string parameterName, CategorySet categories, bool asInstance, ForgeTypeId specTypeId = null)
        {
            var application = document.Application;
            if (string.IsNullOrEmpty(application.SharedParametersFilename))
            {
                application.SharedParametersFilename = Path.Combine(Path.GetTempPath(), "RevitTools.SharedParameters.txt");
                File.AppendAllText(application.SharedParametersFilename, string.Empty);
            }

            var file = application.OpenSharedParameterFile();
            var groupName = Properties.Settings.Default.ParametersGroupName;
            var group = file.Groups.get_Item(groupName) ?? file.Groups.Create(groupName);
            var definition = group.Definitions.get_Item(parameterName)
                ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(parameterName, specTypeId ?? SpecTypeId.String.Text));
            Binding binding = asInstance ? new InstanceBinding(categories) : new TypeBinding(categories);
            document.ParameterBindings.Insert(definition, binding);
            return definition;
        }
    }
}
