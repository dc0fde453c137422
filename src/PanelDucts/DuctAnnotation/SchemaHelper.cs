using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{ 
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static partial class SchemaHelper
    {
        static SchemaHelper()
        {
            LicenseManager.Validate(typeof(SchemaHelper));
        }

        /// <summary>
        /// The schema is found by name among the loaded schemas and created on first use, so
        /// storing and reading share one schema. The id is kept as an int.
        /// </summary>
        public static void StoreElementIDtoElement(ElementId id, Element el)
        {
            Schema SchemaIDinElement = Schema.ListSchemas().FirstOrDefault(p => p.SchemaName == "AnnotationFamilyRef");
            if (SchemaIDinElement == null)
            {
                SchemaIDinElement = AddSchemaToElement();
            }

            // A new entity: the one an element without it gives back is not valid and takes no value.
            Entity entityElNumber = new Entity(SchemaIDinElement);
            entityElNumber.Set<int>("intAnnoID", id.GetIdValue());
            // SetEntity changes the element and needs an open transaction.
            el.SetEntity(entityElNumber);
        }

        public static ElementId ReadElementIDfromElement(Element el)
        {
            Schema SchemaIDinElement = Schema.ListSchemas().FirstOrDefault(p => p.SchemaName == "AnnotationFamilyRef");
            if (SchemaIDinElement == null)
            {
                SchemaIDinElement = AddSchemaToElement();
            }

            Entity entity = el.GetEntity(SchemaIDinElement);
            int intAnnoID = entity.Get<int>("intAnnoID");
            return new ElementId(intAnnoID);
        }
    }
}
