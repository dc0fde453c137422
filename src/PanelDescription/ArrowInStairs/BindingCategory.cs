using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;

namespace RevitTools.PanelDescription.ArrowInStairs
{
    public class SavedData
    {
        public string SavedTextTypeCount;
        public string SavedTextTypeProperty;

        private string SavedRadius;
        private string SavedAngle;
        private string SavedLength;

        public string Radius
        {
            get
            {  
                return this.SavedRadius; 
            }
        }
        public string Angle
        {
            get
            { 
                return this.SavedAngle; 
            }
        }
        public string Length
        {
            get
            {
                return this.SavedLength; 
            }
        }
        public SavedData()
        {
        }

        private void InitializeProperties()
        {

        }

        public TextNoteType GetPropertyTextNote(Document document)
        {
            // Names must match exactly. If neither type exists, the result is null.
            TextNoteType t = document.GetTextNoteType("Property Texttype");
            if (t == null)
                t = document.GetTextNoteType("Broken Text");
            return t;
        }

        public TextNoteType GetCountTextNote(Document document)
        {
            // This falls back to "Standard text" and returns null if neither name is found.
            TextNoteType t = document.GetTextNoteType("Count Texttype");
            if (t == null)
                t = document.GetTextNoteType("Standard text");
            return t;
        }
    }

    public static class SchemaHelper
    {
        /// <summary>
        /// Stores ElementID to the Element
        /// </summary>
        /// <param name="id"></param>
        /// <param name="el"></param>
        public static void StoreElementIDtoElement(ElementId id, Element el)
        {
            // get if already exists
            Schema schema = Schema.ListSchemas().FirstOrDefault(x => x.SchemaName == "BindingCategory");
            // The schema is found by name among those loaded. Its GUID must stay fixed, or data
            // already stored in models can no longer be read with it.
            if (schema == null)
            {
                // create new
                SchemaBuilder builder =
                    new SchemaBuilder(new Guid("059B1E29-5D99-4667-A143-34C3274843ED"));
                // The field holds Int32 values, so only ElementId.IntegerValue is kept.
                builder.AddArrayField("IDs", typeof(Int32));
                builder.SetSchemaName("BindingCategory");
                schema = builder.Finish();
            }

            // get collection of already stored elements
            Entity storedEntity = el.GetEntity(schema);
            // Ids already stored are kept and the new one is appended. Storing the same id twice
            // keeps both copies.
            IList<int> list = storedEntity.IsValid() ? storedEntity.Get<IList<int>>("IDs") : null;
            if (list == null) list = new List<int>();

            // add the new one
            list.Add(id.IntegerValue);

            // save in element
            Entity entity = new Entity(schema);
            entity.Set<IList<int>>("IDs", list);
            // SetEntity replaces the element's whole entity for this schema and has to run inside
            // an open transaction.
            el.SetEntity(entity);
        }

        /// <summary>
        /// Reads ElementID from Element storage
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static ElementId ReadElementIDfromElement(Element el)
        {
            Schema schema = Schema.ListSchemas().FirstOrDefault(x => x.SchemaName == "BindingCategory");
            // The result is null when the schema is not loaded or the element has no entity.
            if (schema == null) return null;
            Entity ent = el.GetEntity(schema);
            if (!ent.IsValid()) return null;
            IList<int> ids = ent.Get<IList<int>>("IDs");
            // Only the first stored id is returned, so ids appended later are not read. An empty
            // list gives null.
            return ids.Count<int>() != 0 ? new ElementId(ids[0]) : null;
        }
    }
}
