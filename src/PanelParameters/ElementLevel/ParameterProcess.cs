using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.PanelParameters.ElementLevel;

namespace RevitTools.PanelParameters.Project
{
    /// <summary>
    /// The dialog's run: creates the parameter when asked and writes the level of the chosen
    /// elements into it, inside the run's transaction group.
    /// </summary>
    public static class ParameterProcess
    {
        /// <summary>
        /// The document is read on each use, so every call works on the document active at that
        /// moment.
        /// </summary>
        private static Document Document => ElementLevel.Database.Semantic.Document.GetActiveAsReturned();

        public static bool CheckIfParameterExistsInProject(string parameterName)
        {
            var iterator = Document.ParameterBindings.ForwardIterator();
            while (iterator.MoveNext())
            {
                // Only the name is compared, so any bound parameter with this name counts.
                if (iterator.Key.Name == parameterName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Binds a new text parameter to every category that takes bound parameters.
        /// </summary>
        public static bool AddParameterToProject(ParameterProperties properties, TransactionGroup transactionGroup)
        {
            var categories = new CategorySet();
            // Categories that do not allow bound parameters are left out, since they cannot take
            // the binding.
            foreach (Category category in Document.Settings.Categories)
            {
                if (category.AllowsBoundParameters)
                    categories.Insert(category);
            }

            using var transaction = new Transaction(Document, properties.ParameterName);
            transaction.Start();
            properties.Definition = CreateSharedParameter.Bind(Document, properties.ParameterName, categories, properties.CreateAsInstance);
            transaction.Commit();
            // The result is false when binding gave no definition; the transaction has still been
            // committed.
            return properties.Definition != null;
        }

        public static void SetParameter(ParameterProperties properties, ElementCollection elements, TransactionGroup transactionGroup)
        {
            // Both collectors leave element types out. The view collector takes only what the
            // active view shows.
            List<Element> targets = elements.CollectorType switch
            {
                CollectorType.SelectedElements => elements.Elements,
                CollectorType.AllElementsInView => new FilteredElementCollector(Document, Document.ActiveView.Id).WhereElementIsNotElementType().ToList(),
                _ => new FilteredElementCollector(Document).WhereElementIsNotElementType().ToList()
            };

            using var transaction = new Transaction(Document, properties.ParameterName);
            transaction.Start();
            foreach (Element element in targets.Filter())
            {
                // With OnlyEmptyValues, elements already holding a value are skipped. Elements
                // lacking the parameter are still passed on.
                if (properties.OnlyEmptyValues && element.LookupParameter(properties.ParameterName)?.HasValue == true)
                    continue;
                try
                {
                    new ElementContainer(element).WriteToParameter(properties, false);
                }
                catch (InvalidProgramException)
                {
                    // No category or no extent: the element has no level to write.
                }
            }
            transaction.Commit();
        }
    }
}
