using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// Copies the values of a schedule column into a parameter of the schedule's elements.
    /// </summary>
    public class PanelScheduleSheetInstanceHelper
    {
        public static PanelScheduleSheetInstanceHelper Instance { get; } = new PanelScheduleSheetInstanceHelper();

        /// <summary>
        /// Writes, in one transaction, each element's value of the source column into its target
        /// parameter. Returns the problems, one line each, or an empty text.
        /// </summary>
        public string Copy(ViewSchedule schedule, ColumnPair columns)
        {
            var field = columns.GetSourceField(schedule);
            if (field == null)
                return $"{schedule.Name}. {Flags.SourceNotFound.Message}";

            var messages = new List<string>();
            var document = schedule.Document;
            using (Transaction transaction = new Transaction(document))
            {
                transaction.Start(Dataset.DataStorageName);

                foreach (var element in new FilteredElementCollector(document, schedule.Id).ToElements())
                {
                    var flag = Copy(element, field.ParameterId, columns.TargetParameter);
                    if (flag != null)
                        messages.Add($"{schedule.Name} : {element.Id} {flag.Message}");
                }

                transaction.Commit();
            }

            return string.Join("\n", messages.Distinct());
        }

        /// <summary>
        /// Null when the value was written, else the flag that tells why not.
        /// </summary>
        private ResultFlag Copy(Element element, ElementId sourceParameterId, string targetParameter)
        {
            var source = element.Parameters.FirstOrDefault(p => p.Id == sourceParameterId)
                ?? element.Document.GetElement(element.GetTypeId())?.Parameters.FirstOrDefault(p => p.Id == sourceParameterId);
            if (source == null)
                return Flags.SourceNotFound;

            var target = element.LookupParameter(targetParameter);
            if (target == null)
                return Flags.TargetNotFound;
            if (target.IsReadOnly)
                return Flags.ReadOnly;

            if (source.StorageType == target.StorageType)
            {
                switch (source.StorageType)
                {
                    case StorageType.Double: return target.Set(source.AsDouble()) ? null : Flags.SetFailed;
                    case StorageType.Integer: return target.Set(source.AsInteger()) ? null : Flags.SetFailed;
                    case StorageType.ElementId: return target.Set(source.AsElementId()) ? null : Flags.SetFailed;
                }
            }

            // Otherwise the value goes over as the text the schedule shows.
            var text = source.StorageType == StorageType.String ? source.AsString() : source.AsValueString();
            if (target.StorageType == StorageType.String)
                return target.Set(text ?? string.Empty) ? null : Flags.SetFailed;
            if (string.IsNullOrEmpty(text))
                return Flags.EmptySourceValue;

            return target.SetValueString(text) ? null : Flags.ConversionFailed;
        }
    }
}
