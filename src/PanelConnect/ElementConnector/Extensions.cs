using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
            // Ducts, pipes and cable trays hold their connectors themselves; fittings, terminals and
            // equipment through their MEP model. Other elements have none.
            if (element is MEPCurve mepCurve)
                return mepCurve.ConnectorManager;
            return (element as FamilyInstance)?.MEPModel?.ConnectorManager;
        }

        /// <summary>
        /// Collects the connectors of a ConnectorManager into a list.
        /// </summary>
        public static List<Connector> GetConnectors(this ConnectorManager connectorManager)
        {
            return connectorManager?.Connectors.Cast<Connector>().ToList() ?? new List<Connector>();
        }

        /// <summary>
        /// Decides whether this connector may be joined to the given one.
        /// </summary>
        public static bool CanBeConnected(this Connector connector, Connector availableConnector)
        {
            // Both must be free, of one system domain, and on two different elements.
            return !connector.IsConnected && !availableConnector.IsConnected
                && connector.Domain == availableConnector.Domain
                && connector.Owner.Id != availableConnector.Owner.Id;
        }
    }
}
