using System;
using System.IO;
using System.Xml.Serialization;
using Ixsato.Licence.ClientServices.REST;

namespace Ixsato.Licence.Common.Utils
{
    /// <summary>Saves and loads the licence client's token and licence as XML files.</summary>
    public static class XmlFile
    {
        /// <summary>Writes the content to the path, making its folder; no content removes the file.</summary>
        public static void Save<T>(string path, T content) where T : class
        {
            if (content == null)
            {
                if (File.Exists(path))
                    File.Delete(path);
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, content);
            }
        }

        /// <summary>Reads the content of the file; a missing or unreadable file gives no content and an error.</summary>
        public static ApiClientResult Load<T>(string path, out T content) where T : class
        {
            content = null;
            if (!File.Exists(path))
                return new ApiClientResult(path) { Message = $"File not found: {path}" };

            try
            {
                using (var stream = File.OpenRead(path))
                {
                    content = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
                return new ApiClientResult(content) { ResultState = ApiClientResultState.Success, Message = path };
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return new ApiClientResult(path) { Message = ex.Message };
            }
        }
    }
}
