using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Windows.Forms;
using System.IO;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;

    public static partial class Utils
    {
        /// <summary>
        /// Starts in the folder of the current path, or with no folder when path is null. It
        /// differs from GetSourceFile only in the final flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetSaveFile(ref string path)
        {
            return Utils.ShowFileDialog(ref path, "Internal document file in json|*.tool",
                             path != null ? Path.GetDirectoryName(path) : (string) null, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetSourceFile(ref string path)
        {
            return Utils.ShowFileDialog(ref path, "Internal document file in json|*.tool",
                             path != null ? Path.GetDirectoryName(path) : (string) null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Schema GetSchema()
        {
            // Field names and types here must match what LoadOptions reads, such as the bool
            // "RunOnSave".
            // The schema keeps one GUID, so stored data can be read back.
            Schema schema = Schema.Lookup(Dataset.RulesGuid);
            if (schema != null)
            {
                return schema;
            }

            SchemaBuilder solidFillGraphicsSchemaBuilder
                = new SchemaBuilder(Dataset.RulesGuid);

            // Public read and write access lets any add-in read or change this data.
            solidFillGraphicsSchemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            solidFillGraphicsSchemaBuilder.SetWriteAccessLevel(AccessLevel.Public);
            solidFillGraphicsSchemaBuilder.SetSchemaName("DataStorageSchema");
            solidFillGraphicsSchemaBuilder.SetDocumentation(
                "Guarda los datos de configuración de los SolidFill para el uso de la ODBC para las PowerBi.");
            solidFillGraphicsSchemaBuilder.SetVendorId(Constants.VendorId);
            solidFillGraphicsSchemaBuilder.AddSimpleField("RunOnSave", typeof(bool));
            solidFillGraphicsSchemaBuilder.AddSimpleField("RuleCollection", typeof(string));

            return solidFillGraphicsSchemaBuilder.Finish();
        }

        /// <summary>
        /// Adds the three add-in parameters to every open document, not just the given one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateParameters(Document document, CategorySet categorySet)
        {
            Parameters parameters = new Parameters();

            parameters.AddParameter(
                Execute.AddinParameters.Identity, BuiltInParameterGroup.PG_DATA);
            parameters.AddParameter(Execute.AddinParameters.Sort, BuiltInParameterGroup.PG_DATA);
            parameters.AddParameter(
                Execute.AddinParameters.Hidden, BuiltInParameterGroup.PG_DATA);

            foreach (Document doc in document.Application.Documents)
            {
                parameters.SetDocument(doc);

                // Stops at the first failing document. Documents already handled keep their new
                // parameters.
                if (!parameters.CreateSharedParameters(categorySet))
                {
                    return false;
                }
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RemoveParameters(Document document)
        {
            Parameters parameters = new Parameters();

            parameters.AddParameter(
                Execute.AddinParameters.Identity, BuiltInParameterGroup.PG_DATA);
            parameters.AddParameter(Execute.AddinParameters.Sort, BuiltInParameterGroup.PG_DATA);
            parameters.AddParameter(
                Execute.AddinParameters.Hidden, BuiltInParameterGroup.PG_DATA);

            foreach (Document doc in document.Application.Documents)
            {
                parameters.SetDocument(doc);

                // Also stops at the first failure. Documents already handled have lost their
                // parameters, and later ones keep them.
                if (!parameters.RemoveParameters())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
