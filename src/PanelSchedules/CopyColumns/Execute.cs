using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// The names under which the feature keeps its data and parameters in a project.
    /// </summary>
    public static class Execute
    {
        /// <summary>
        /// The name of the data storage that holds the rules.
        /// </summary>
        public static string FileName => Dataset.DataStorageName;

        public static class AddinParameters
        {
            public static AddinParameter Identity { get; } = new AddinParameter(Dataset.Identity);
            public static AddinParameter Sort { get; } = new AddinParameter(Dataset.Sort);
            public static AddinParameter Hidden { get; } = new AddinParameter(nameof(Hidden));
        }
    }

    /// <summary>
    /// A shared parameter of the feature, by name; ElementId is its id in the last document it
    /// was made in.
    /// </summary>
    public class AddinParameter
    {
        public string Name { get; }
        public ElementId ElementId { get; set; } = ElementId.InvalidElementId;

        public AddinParameter(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Makes or removes the feature's shared parameters in one document, bound as instance
    /// parameters to the given categories.
    /// </summary>
    public class Parameters
    {
        private readonly List<(AddinParameter Parameter, BuiltInParameterGroup Group)> Items = new List<(AddinParameter, BuiltInParameterGroup)>();
        private Document Document;

        public void AddParameter(AddinParameter parameter, BuiltInParameterGroup group)
        {
            Items.Add((parameter, group));
        }

        public void SetDocument(Document document)
        {
            Document = document;
        }

        /// <summary>
        /// False when Revit has no shared parameter file.
        /// </summary>
        public bool CreateSharedParameters(CategorySet categorySet)
        {
            DefinitionFile file = Document.Application.OpenSharedParameterFile();
            if (file == null)
                return false;

            DefinitionGroup group = file.Groups[Dataset.DataStorageName] ?? file.Groups.Create(Dataset.DataStorageName);
            using (Transaction transaction = new Transaction(Document))
            {
                transaction.Start(Dataset.DataStorageName);
                foreach (var item in Items)
                {
                    var definition = group.Definitions[item.Parameter.Name] as ExternalDefinition
                        ?? (ExternalDefinition)group.Definitions.Create(new ExternalDefinitionCreationOptions(item.Parameter.Name, SpecTypeId.String.Text));
                    Document.ParameterBindings.Insert(definition, Document.Application.Create.NewInstanceBinding(categorySet), item.Group);
                    item.Parameter.ElementId = SharedParameterElement.Lookup(Document, definition.GUID).Id;
                }
                transaction.Commit();
            }

            return true;
        }

        public bool RemoveParameters()
        {
            DefinitionFile file = Document.Application.OpenSharedParameterFile();
            DefinitionGroup group = file?.Groups[Dataset.DataStorageName];
            if (group == null)
                return false;

            using (Transaction transaction = new Transaction(Document))
            {
                transaction.Start(Dataset.DataStorageName);
                foreach (var definition in Items.Select(i => group.Definitions[i.Parameter.Name]).Where(d => d != null))
                    Document.ParameterBindings.Remove(definition);
                transaction.Commit();
            }

            return true;
        }
    }
}
