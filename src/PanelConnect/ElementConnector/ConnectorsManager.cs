/*
 * Joins selected MEP elements into a chain by moving each onto a free connector of an earlier
 * element and connecting the two. The constructor takes one snapshot of every unconnected
 * connector on document elements that pass Dataset.CategoryFilter. ConnectAll then, inside one
 * transaction, keeps only selected elements of those categories and, for each element after the
 * first, finds the closest compatible pair, moves the element and connects it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelConnect.ElementConnector
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class ConnectorsManager
    {
        private Document Document;

        /// <summary>
        /// The snapshot is not refreshed after connecting, but CanBeConnected checks IsConnected
        /// again on each candidate.
        /// </summary>
        private List<Connector> Connectors;

        public ConnectorsManager(Document document)
        {
            InitializeProperties(document);
        }

        private void InitializeProperties(Document document)
        {
            Document = document;
            GetConnectors();
        }

        /// <summary>
        /// The free connectors of the document's MEP elements (Dataset.CategoryFilter).
        /// </summary>
        private void GetConnectors()
        {
            Connectors = new FilteredElementCollector(Document).WherePasses(Dataset.CategoryFilter)
                .SelectMany(e => e.GetConnectorManager().GetConnectors())
                .Where(c => !c.IsConnected).ToList();
        }

        public void ConnectAll(Selection selection)
        {
            // With zero or one matching element the loop does nothing, and an empty transaction is
            // committed.
            List<Element> elements = selection.GetElements().Where(Dataset.CategoryFilter.PassesFilter).ToList();
            using (Transaction transaction = new Transaction(Document, "Element connector"))
            {
                transaction.Start();
                // The first element stays where it is. Each next one is moved so that its connector
                // nearest to a free connector of the elements before it meets that connector, and
                // the two are connected.
                for (int i = 1; i < elements.Count; i++)
                {
                    // Only connectors owned by elements earlier in the selection count, so an
                    // element never attaches to a later one.
                    List<ElementId> placed = elements.Take(i).Select(e => e.Id).ToList();
                    var pair = elements[i].GetConnectorManager().GetConnectors()
                        .SelectMany(c => Connectors.Where(a => placed.Contains(a.Owner.Id) && c.CanBeConnected(a)),
                            (c, a) => new { Connector = c, Available = a })
                        .OrderBy(p => p.Connector.Origin.DistanceTo(p.Available.Origin))
                        .FirstOrDefault();
                    // An element with no compatible pair stays in place, yet its free connectors
                    // remain available to later elements.
                    if (pair == null)
                        continue;
                    // The offset is target minus own origin: an own connector at (1,0,0) and a
                    // target at (4,2,0) move the element by (3,2,0).
                    ElementTransformUtils.MoveElement(Document, elements[i].Id, pair.Available.Origin - pair.Connector.Origin);
                    pair.Connector.ConnectTo(pair.Available);
                }
                transaction.Commit();
            }
        }
    }
}
