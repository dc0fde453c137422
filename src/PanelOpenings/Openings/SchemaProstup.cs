/*
 * addInformation writes a value into the schema's field on an element, and readInformation returns
 * it as an object. updateInformation uses both to keep a list of details on the active view, keyed
 * by construction element GUID. Each call first looks the schema up by its GUID among those loaded
 * in the session and builds it on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Stores an opening's detail on its family instance, or opening notes on a view, as one object
    /// field in extensible storage, under a fixed schema GUID.
    /// </summary>
    public class SchemaProstup
    {
        /// <summary>
        /// Serves as both the schema GUID and its application GUID. Data written under one value
        /// cannot be found by this class under another.
        /// </summary>
        private string schemaGuid = "740a7366-7ca5-4c2f-9ebb-87193e8d58cf";

        /// <summary>
        /// Every field of the schema, here the single ProstupInformation field, gets the same
        /// value. Any exception is swallowed, which leaves the element's previous entity in place.
        /// SetEntity needs an open transaction on the element's document.
        /// </summary>
        public void addInformation(Element fi, object pd)
        {
            try
            {
                Schema schema = getSchema(fi);

                if (schema != null)
                {
                    Entity entity = new Entity(schema);
                    foreach (Field field in schema.ListFields())
                    {
                        entity.Set(field.FieldName, pd);
                    }

                    fi.SetEntity(entity);
                }
            }
            catch (Exception)
            {
            }
        }

        public void updateInformation(ProstupDetail pd, Document doc)
        {
            SchemaProstup reader = new SchemaProstup();

            // A view with nothing stored starts a new list; one holding notes (another item type)
            // keeps them and gets no detail. No match removes nothing before pd is added.
            var stored = reader.readInformation(doc.ActiveView);
            if (stored != null && !(stored is ObservableCollectionBase<ProstupDetail>))
                return;
            var details = (ObservableCollectionBase<ProstupDetail>)stored ?? new ObservableCollectionBase<ProstupDetail>();
            // Matching is on ConstructionElementGuidId, and the updated item moves to the end:
            // with A and B stored, updating B gives A followed by the new B.
            var prostup = details.FirstOrDefault(pp => pp.ConstructionElementGuidId == pd.ConstructionElementGuidId);
            details.Remove(prostup);
            details.Add(pd);
            SchemaProstup writer = new SchemaProstup();
            writer.addInformation(doc.ActiveView, details);

        }

        /// <summary>
        /// Returns null when the schema has no ProstupInformation field or when reading throws, for
        /// example on an element with no entity. Callers check the result's type before they use
        /// it.
        /// </summary>
        public object readInformation(Element el)
        {
            object information = null;

            try
            {
                Schema schema = getSchema(el);
                if (schema != null)
                {
                    Field field = schema.GetField("ProstupInformation");
                    if (field != null)
                    {
                        Entity entity = el.GetEntity(schema);
                        information = entity.Get<object>("ProstupInformation", UnitTypeId.Custom);
                    }
                }
            }
            catch (Exception)
            {

            }
            return information;
        }

        /// <summary>
        /// Registers the schema with public read and write access and a single array field named
        /// ProstupInformation.
        /// </summary>
        private Schema createSchema()
        {
            string vendorId = "";
            SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid(schemaGuid));
            schemaBuilder.SetSchemaName("Satakunnan_schema");
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            schemaBuilder.SetVendorId(vendorId);
            schemaBuilder.SetApplicationGUID(new Guid(schemaGuid));
            FieldBuilder fb = schemaBuilder.AddArrayField("ProstupInformation", typeof(object));

            return schemaBuilder.Finish();
        }

        /// <summary>
        /// Finds the schema by GUID alone, scanning every schema in memory, and creates it only
        /// when none matches.
        /// </summary>
        private Schema getSchema(Element fi)
        {
            IList<Schema> schemas = Schema.ListSchemas();
            Schema foundSchema = null;
            foreach (Schema schema in schemas)
            {
                if (schema.GUID == new Guid(schemaGuid))
                {
                    foundSchema = schema;
                    break;
                }
            }

            if (foundSchema == null)
            {
                foundSchema = createSchema();
                return foundSchema;
            }
            else
            {
                return foundSchema;
            }

        }

    }
}
