using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// The settings key stamped on the model's Project Information, so the model finds its settings entry.
    /// </summary>
    public static class SheetUtil
    {
        private static readonly Guid SchemaGuid = new Guid("6C1F7A52-3E0B-4C59-9B7E-5D0A2F3C8E41");

        private static Schema GetSchema()
        {
            Schema schema = Schema.Lookup(SchemaGuid);
            if (schema != null)
                return schema;

            SchemaBuilder builder = new SchemaBuilder(SchemaGuid);
            builder.SetSchemaName("SheetFormats");
            builder.AddSimpleField("Key", typeof(string));
            return builder.Finish();
        }

        /// <summary>
        /// The key stamped on the model, null when there is none.
        /// </summary>
        public static ElementId GetProjectInfoId(Document document)
        {
            Entity entity = document.ProjectInformation?.GetEntity(GetSchema());
            if (entity == null || !entity.IsValid())
                return null;

            return long.TryParse(entity.Get<string>("Key"), out long key) ? new ElementId(key) : null;
        }

        /// <summary>
        /// Stamps the key on the model; an existing key stays unless overwrite is set.
        /// </summary>
        public static void SetProjectInfo(Document document, string key, bool overwrite)
        {
            if (!overwrite && GetProjectInfoId(document) != null)
                return;

            Entity entity = new Entity(GetSchema());
            entity.Set("Key", key);
            document.ProjectInformation.SetEntity(entity);
        }
    }
}
