using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    /// <summary>
    /// Moves the texts of the dimensions of one run, and puts them back, against the document the dialog works on.
    /// </summary>
    public class DimensionManager
    {
        private Document Document;
        public Properties Properties;
        private List<DimensionContainer> Containers = new List<DimensionContainer>();

        public DimensionManager()
        {
        }

        public DimensionManager(Document document)
        {
            Document = document;
        }

        /// <summary>
        /// The run takes every dimension of the active view.
        /// </summary>
        public void SetupStaticDimensions(Document document, ControlsManager controlsManager)
        {
            Document = document;
            Properties.ControlsManager = controlsManager;
            Properties.SetDimensions(document);
        }

        /// <summary>
        /// Wraps the dimensions of the run; the progress step follows their count.
        /// </summary>
        public void SetupDynamicDimensions(List<Element> dimensions, Document document, Properties properties)
        {
            Document = document;
            Properties = properties;
            Containers = dimensions.OfType<Dimension>().Select(dimension => new DimensionContainer(dimension)).ToList();
            properties.ControlsManager.CalculateUpdateValue(Containers.Count);
        }

        /// <summary>
        /// Moves each text as the form sets, in one transaction, until the user cancels.
        /// </summary>
        public void AdjustDimensionText(List<Element> dimensions, ControlsManager controlsManager)
        {
            using (Transaction transaction = new Transaction(Document, "Dimension Text Mover"))
            {
                transaction.Start();
                foreach (DimensionContainer container in Containers)
                {
                    if (controlsManager.CancelRequested)
                        break;

                    container.AnalyzeAndRepair(Properties);
                    controlsManager.Update();
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Puts the texts of the run (or, before any run, of the chosen dimensions) back at their dimension lines
        /// and removes the lines drawn for them.
        /// </summary>
        public void ResetDimensionText(Document document, ControlsManager controlsManager)
        {
            if (Containers.Count == 0)
                SetupDynamicDimensions(Properties.Dimensions, document, Properties);

            using (Transaction transaction = new Transaction(document, "Dimension Text Reset"))
            {
                transaction.Start();
                foreach (DimensionContainer container in Containers)
                {
                    container.Reset();
                    controlsManager.Update();
                }
                transaction.Commit();
            }
        }
    }

}
