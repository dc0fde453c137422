using Autodesk.Revit.DB;

using RevitTools.Helpers;

using System;
using System.Linq;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class ScheduleItem
    {
        #region Fields
        public Element Element;
        /// <summary>
        /// Read from the parameter named Constants.GroupNumber; null when the element has no such
        /// parameter.
        /// </summary>
        public string GroupNumber;
        #endregion

        /// <summary>
        /// A whitespace-only group number counts as not grouped.
        /// </summary>
        public bool InGroup => !(string.IsNullOrWhiteSpace(GroupNumber));

        #region Constructors
        public ScheduleItem(Element element)
        {
            InitializeProperties(element);
        }
        #endregion

        #region Methods
        private void InitializeProperties(Element element)
        {
            Element = element;
            GetGroupNumber();
        }
        private void GetGroupNumber()
        {
            var parameter = Element.GetParameterByName(Element.Document, Constants.GroupNumber);
            GroupNumber = parameter?.AsString();
        }
        /// <summary>
        /// String parameters take the text verbatim; other storage types parse it with
        /// SetValueString in the document's display units.
        /// </summary>
        public ImportResultItem SetParameter(OverrideWatcher watcher, ElementId idParameter, object value)
        {
            // Check change.
            var elementType = Element.Document.GetElement(Element.GetTypeId()) as ElementType;
            // A repeated write of a type parameter through the same type returns a failed item with
            // no message, which callers do not report.
            if (elementType != null && elementType.Parameters.Cast<Parameter>().Any(p => p.Id == idParameter)
                && watcher.ChangedType(elementType, idParameter))
                return new ImportResultItem() { OperationResult = false };

            // Only instance parameters are searched. A missing or read-only parameter, or a
            // rejected value, all give the same message.
            var parameter = Element.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == idParameter);
            var text = value?.ToString();
            var operationResult = parameter != null && !parameter.IsReadOnly
                && (parameter.StorageType == StorageType.String ? parameter.Set(text) : parameter.SetValueString(text));

            return new ImportResultItem()
            {
                OperationResult = operationResult,
                Message = operationResult ? null : $"No match for value: {text}"
            };
        }
        #endregion
    }
}
