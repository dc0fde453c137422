using System;
using System.IO;
using Ixsato.Licence.ClientServices.REST;

namespace Ixsato.Licence.Common.Licence
{
    /// <summary>An API key that connects a machine without a user's login, kept as a text file.</summary>
    public class ApiKeyFile
    {
        public string ApiKey { get; private set; }

        /// <summary>Reads the key from an open file: its text, without surrounding blanks.</summary>
        public ApiClientResult LoadFromOpenFile(Stream stream)
        {
            string apiKey;
            using (var reader = new StreamReader(stream))
            {
                apiKey = reader.ReadToEnd().Trim();
            }

            if (apiKey.Length == 0)
                return new ApiClientResult(this) { Message = "The API key file is empty." };

            ApiKey = apiKey;
            return new ApiClientResult(this) { ResultState = ApiClientResultState.Success };
        }

        public ApiClientResult LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return new ApiClientResult(this) { Message = $"File not found: {path}" };

            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return LoadFromOpenFile(stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return new ApiClientResult(this) { Message = ex.Message };
            }
        }

        /// <summary>Writes the key to the file; no key removes the file.</summary>
        public void SaveToFile(string path)
        {
            if (String.IsNullOrEmpty(ApiKey))
            {
                if (File.Exists(path))
                    File.Delete(path);
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, ApiKey);
        }
    }
}
