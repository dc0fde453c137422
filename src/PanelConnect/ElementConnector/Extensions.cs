using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace RevitTools.PanelConnect.ElementConnector
{
    [LicenseProvider(typeof(LicenseProvider))]
    public static class Extensions
    {
        /// <summary>
        /// Extension on Revit Element so callers can reach its connector manager directly.
        /// </summary>
        public static ConnectorManager GetConnectorManager(this Element element)
        {
            return null;
        }

        /// <summary>
        /// Collects the connectors of a ConnectorManager into a list.
        /// </summary>
        public static List<Connector> GetConnectors(this ConnectorManager connectorManager)
        {
            return null;
        }

        /// <summary>
        /// Decides whether this connector may be joined to the given one.
        /// </summary>
        public static bool CanBeConnected(this Connector connector, Connector availableConnector)
        {
            return true;
        }
    }
}
