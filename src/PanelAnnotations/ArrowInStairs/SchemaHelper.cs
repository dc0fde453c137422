using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using System.Windows;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Events;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{
    /// <summary>
    /// Links an arrow group to its stair run through an extensible storage schema named "Stairs"
    /// that holds one ElementId field.
    /// </summary>
    public static class SchemaHelper
    {

        public static void StoreElementIDtoElement(ElementId id, Element el)
        {
            try
            {
                var schules = Schema.ListSchemas();
                Schema schema;

                // Looks the schema up by name among those loaded in the session. It is built only
                // when none exists, because building a second schema with the same GUID fails.
                schema = schules.Where(p => p.SchemaName == "Stairs").Count() == 0 ? null : schules.Where(p => p.SchemaName == "Stairs").First<Schema>();
               
                if (schema != null)
                {
                    Field fd = schema.GetField("Particular");
                    // A new element has no entity yet, so a new one is written.
                    Entity entity_ori = new Entity(schema);
                    // Setting the entity changes the element, so a transaction must be open.
                    entity_ori.Set<ElementId>(fd, id);
                    el.SetEntity(entity_ori);
                }
                else
                {
                    SchemaBuilder sb = new SchemaBuilder(new Guid("0C6AC82C-D632-466B-A4EE-74311E929104"));
                    sb.AddSimpleField("Particular", typeof(ElementId));
                    sb.SetReadAccessLevel(AccessLevel.Public);
                    sb.SetVendorId("Ixsato");
                    sb.SetSchemaName("Stairs");
                    sb.SetApplicationGUID(new Guid("0C6AC82C-D632-466B-A4EE-74311E929104"));
                  
                    Schema sc = sb.Finish();
                    Field fd = sc.GetField("Particular");

                    Entity entity_new = new Entity(sc);
                    entity_new.Set<ElementId>(fd, id);
                    el.SetEntity(entity_new);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }


        }
        /// <summary>
        /// Returns the stored id, or ElementId 0 when no "Stairs" schema exists yet or the element
        /// holds no link. It returns null only when reading throws.
        /// </summary>
        public static ElementId ReadElementIDfromElement(Element el)
        {
            try
            {
                var schules = Schema.ListSchemas();
                Schema schema;

                schema = schules.Where(p => p.SchemaName == "Stairs").Count() == 0 ? null : schules.Where(p => p.SchemaName == "Stairs").First<Schema>();
                if (schema != null)
                {
                    Field fd = schema.GetField("Particular");
                    Entity entity_ori = el.GetEntity(schema);
                    // An element that holds no link gives ElementId 0.
                    return entity_ori.IsValid() ? entity_ori.Get<ElementId>(fd) : new ElementId(0000);
                }
                else
                {
                    ElementId id = new ElementId(0000);
                    return id;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
                return null;
            }
        }

    }

}
