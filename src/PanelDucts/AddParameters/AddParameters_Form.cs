using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelDucts.AddParameters
{
    /// <summary>
    /// Connector helpers of the fitting tools.
    /// </summary>
    public static class AddParameters_Form
    {
        /// <summary>
        /// The connectors of a fitting or accessory.
        /// </summary>
        public static List<Connector> GetConnectors(FamilyInstance familyInstance)
        {
            return familyInstance.MEPModel.ConnectorManager.Connectors.Cast<Connector>().ToList();
        }

        /// <summary>
        /// Two connectors fit together when they have the same profile and sit at the same point.
        /// </summary>
        public static bool IsCompatibleConnector(Connector connector, Connector other)
        {
            return connector.Shape == other.Shape && connector.Origin.IsAlmostEqualTo(other.Origin);
        }
    }
}
