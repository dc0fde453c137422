using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public static partial class Utils
    {
        /// <summary>
        /// The object as XML text.
        /// </summary>
        public static string SerializeObject(object instance)
        {
            // Serializes by the runtime type, not the declared one, so the XML root matches what
            // DeserializeObject<T> needs only when T is that same type.
            using (var writer = new StringWriter())
            {
                new XmlSerializer(instance.GetType()).Serialize(writer, instance);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Returns object, so callers still cast to T; text that does not fit T's XML shape makes
        /// Deserialize throw.
        /// </summary>
        public static object DeserializeObject<T>(string serializedInstance)
        {
            using (var reader = new StringReader(serializedInstance))
                return new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>
        /// The project's data storage of that name, or null.
        /// </summary>
        public static DataStorage FindDataStorage(Document document, string dataStorageName)
        {
            // If several storages share the name, the first one the collector yields is returned.
            return new FilteredElementCollector(document).OfClass(typeof(DataStorage)).Cast<DataStorage>()
                .FirstOrDefault(s => s.Name == dataStorageName);
        }

        /// <summary>
        /// Asks for a file to open (or to save to); false when cancelled.
        /// </summary>
        public static bool ShowFileDialog(ref string path, string filter, string initialDirectory, bool open)
        {
            using (FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.InitialDirectory = initialDirectory ?? string.Empty;
                // Only the file name is prefilled; the folder comes from initialDirectory, not
                // from path.
                dialog.FileName = path != null ? Path.GetFileName(path) : string.Empty;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                // path changes only on OK, so a cancel leaves the caller's value as it was.
                path = dialog.FileName;
                return true;
            }
        }
    }
}
