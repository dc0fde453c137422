using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace RevitTools.Internal
{
    /// <summary>
    /// Checks if an update is available and provides web links to downloadable installer.
    /// </summary>
    public class PluginUpdater
    {
        public bool UpdateAvailable;


        public PluginUpdater(Version pluginVersion, string revitVersion)
        {
            InitializeProperties(pluginVersion, revitVersion);
        }

        /// <summary>
        /// Runs once, from the constructor, so UpdateAvailable reflects the response at
        /// construction time and this class does not refresh it.
        /// </summary>
        private void InitializeProperties(Version pluginVersion, string revitVersion)
        {
            string webResponse = GetLatestResponse(revitVersion);

            // Only the entry whose VersionId matches the host version counts. Releases listed for
            // other host versions are ignored.
            var versionResponse = VersionResponse
                .Deserialize(webResponse)
                .FirstOrDefault(v => v.VersionId == revitVersion);

            // An unmatched response counts as no update and leaves UpdateAvailable false.
            UpdateAvailable = versionResponse != null && versionResponse.IsNewer(pluginVersion);
        }

        private string GetLatestResponse(string revitVersion)
        {
            return null;
        }
    }

    /// <summary>
    /// One release entry from the update response. VersionId names the host version it targets.
    /// </summary>
    public class VersionResponse
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string URL { get; set; }
        public string VersionId { get; set; }
        public string Language { get; set; }
        private Version Version => null;


        public bool IsNewer(Version actualVersion)
        {
            return true;
        }

        public static List<VersionResponse> Deserialize(string response)
        {
            return default(List<VersionResponse>);
        }
    }
}
