using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelConnect.ElementConnector
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class ConnectorsManager
    {
        private Document Document;

        private List<Connector> Connectors;

        /// <summary>
        /// Takes the Revit document whose connectors this manager works with.
        /// </summary>
        public ConnectorsManager(Document document)
        {
        }

        private void InitializeProperties(Document document)
        {
        }

        private void GetConnectors()
        {
        }

        /// <summary>
        /// Links connectors within the given selection; the caller owns the selection.
        /// </summary>
        public void ConnectAll(Selection selection)
        {
        }
    }
}
