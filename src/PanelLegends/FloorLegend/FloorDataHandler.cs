using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// Binds FloorCollection storage to one Revit document, given at construction.
    /// </summary>
    public class FloorDataHandler
    {
        /// <summary>
        /// The schema of the data, kept on the document's project information as XML text.
        /// </summary>
        private static readonly Guid SchemaGuid = new Guid("8E4B2D71-5C3A-4F0E-A6B9-2D7C1E9F4A36");

        private const string FieldName = "FloorData";

        public Document doc;
        public FloorDataHandler(Document doc)
        {
            this.doc = doc;
        }

        public void Save(FloorCollection df)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(FloorCollection)).Serialize(writer, df);
                this.StoreDataInGroup(writer.ToString());
            }
        }

        /// <summary>
        /// Any exception during the schema lookup makes this return null instead of throwing, so
        /// callers must handle a null result.
        /// </summary>
        public FloorCollection Read()
        {
            try
            {
                Schema schema = Schema.ListSchemas().Where(p => p.GUID == SchemaGuid).FirstOrDefault();
                Entity entity = schema == null ? null : this.doc.ProjectInformation.GetEntity(schema);
                if (entity == null || !entity.IsValid())
                {
                    return new FloorCollection();
                }
                using (StringReader reader = new StringReader(entity.Get<string>(FieldName)))
                {
                    return (FloorCollection)new XmlSerializer(typeof(FloorCollection)).Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }

        private void StoreDataInGroup(string dataFormat)
        {
            // The inner transaction is ended before the group is committed. A failed group commit
            // is rolled back rather than passed to the caller.
            using (TransactionGroup transactionGroup = new TransactionGroup(this.doc, "g"))
            {
                if (transactionGroup.Start() == TransactionStatus.Started)
                {
                    using (Transaction transaction = new Transaction(this.doc, "c"))
                    {
                        if (transaction.Start() == TransactionStatus.Started)
                        {
                            Entity entity = new Entity(Schema.Lookup(SchemaGuid) ?? CreateSchema());
                            entity.Set(FieldName, dataFormat);
                            this.doc.ProjectInformation.SetEntity(entity);
                            if (transaction.Commit() != TransactionStatus.Committed)
                            {
                                transaction.RollBack();
                            }
                            try
                            {
                                transactionGroup.Commit();
                            }
                            catch (Exception)
                            {
                                transactionGroup.RollBack();
                            }
                        }
                    }
                }
            }
        }

        private static Schema CreateSchema()
        {
            SchemaBuilder builder = new SchemaBuilder(SchemaGuid);
            builder.SetSchemaName("FloorLegendData");
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            builder.AddSimpleField(FieldName, typeof(string));
            return builder.Finish();
        }
    }
}
