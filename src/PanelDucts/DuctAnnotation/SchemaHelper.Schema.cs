using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    public static partial class SchemaHelper
    {
        /// <summary>
        /// The schema "AnnotationFamilyRef": the id of the annotation kept on a duct, as an int.
        /// </summary>
        public static Schema AddSchemaToElement()
        {
            SchemaBuilder schemaBuilder = new SchemaBuilder(new Guid("6f0e4d4c-2b0a-4e8e-9a57-3d1f5b2a7c11"));
            schemaBuilder.SetSchemaName("AnnotationFamilyRef");
            schemaBuilder.AddSimpleField("intAnnoID", typeof(int));
            return schemaBuilder.Finish();
        }
    }
}
