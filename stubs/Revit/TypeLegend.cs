// Stand-in for Revit's API (schedule filters, sort/group fields, new schedules, copies between views, failure processing), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ScheduleFilterType
    {
        Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual,
        Contains, NotContains, BeginsWith, NotBeginsWith, EndsWith, NotEndsWith, HasValue, HasNoValue
    }

    /// <summary>A condition on one field of a schedule: its field, its comparison and its value.</summary>
    public partial class ScheduleFilter
    {
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType)
        {
            FieldId = fieldId;
            FilterType = filterType;
        }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value) : this(fieldId, filterType) { Value = value; }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, double value) : this(fieldId, filterType) { Value = value; }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, int value) : this(fieldId, filterType) { Value = value; }
        public ScheduleFieldId FieldId { get; set; }
        public ScheduleFilterType FilterType { get; set; }
        public object Value { get; }
        public bool IsStringValue => Value is string;
        public bool IsDoubleValue => Value is double;
        public string GetStringValue() => Value as string;
        /// <summary>
        /// A filter holding no double gives 0 here, where Revit's GetDoubleValue throws.
        /// </summary>
        public double GetDoubleValue() => Value is double d ? d : 0;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class FilterElement : Element { }

    public partial class ElementType
    {
        /// <summary>A copy of the type under a new name, by its id.</summary>
        public ElementId Duplicate(string name)
        {
            Document.CheckModifiable();
            var copy = Copy();
            // No check that the name is free, so two types can share it; Revit throws on a name
            // already in use.
            copy.Name = name;
            // Gives the copy's id, where Revit's Duplicate returns the new ElementType itself.
            return Document.AddElement(copy).Id;
        }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector WhereElementIsElementType() { elements = elements.Where(e => e is ElementType); return this; }
    }

    public partial class SchedulableField
    {
        /// <summary>The name of the field's parameter, taken from any element of the document that carries it.</summary>
        public string GetName(Document document) =>
            document.Elements.SelectMany(e => e.Parameters).FirstOrDefault(p => p.Id == ParameterId)?.Definition.Name ?? "";
    }

    public partial class ViewSchedule
    {
        /// <summary>Whether a schedule can list the category: any of Revit's built-in categories here.</summary>
        public static bool IsValidCategoryForSchedule(ElementId categoryId) =>
            categoryId.IntegerValue < -1 && Enum.IsDefined(typeof(BuiltInCategory), (long)categoryId.IntegerValue);

        /// <summary>A new empty schedule of the category.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            document.CheckModifiable();
            var schedule = new ViewSchedule();
            schedule.Definition.CategoryId = categoryId;
            var names = new HashSet<string>(document.Elements.Select(e => e.Name));
            var name = document.GetElement(categoryId)?.Name ?? Category.GetCategory(document, categoryId)?.Name ?? "Schedule";
            var number = 1;
            while (names.Contains(number == 1 ? name : $"{name} {number}")) number++;
            schedule.Name = number == 1 ? name : $"{name} {number}";
            return document.AddElement(schedule);
        }
    }

    /// <summary>A field the schedule is sorted or grouped by.</summary>
    public partial class ScheduleSortGroupField
    {
        public ScheduleSortGroupField(ScheduleFieldId fieldId) { FieldId = fieldId; }
        public ScheduleFieldId FieldId { get; set; }
        public bool ShowHeader { get; set; }
    }

    public partial class ScheduleDefinition
    {
        readonly List<ScheduleFilter> filters = new List<ScheduleFilter>();
        readonly List<ScheduleSortGroupField> sortGroupFields = new List<ScheduleSortGroupField>();

        public IList<ScheduleFilter> GetFilters() => filters.ToList();
        public void AddFilter(ScheduleFilter filter) { Document?.CheckModifiable(); filters.Add(filter); }
        public void RemoveFilter(int index) { Document?.CheckModifiable(); filters.RemoveAt(index); }
        public void ClearFilters() { Document?.CheckModifiable(); filters.Clear(); }

        public IList<ScheduleSortGroupField> GetSortGroupFields() => sortGroupFields.ToList();
        public void AddSortGroupField(ScheduleSortGroupField field) { Document?.CheckModifiable(); sortGroupFields.Add(field); }
        public void SetSortGroupField(int index, ScheduleSortGroupField field) { Document?.CheckModifiable(); sortGroupFields[index] = field; }
        public void RemoveSortGroupField(int index) { Document?.CheckModifiable(); sortGroupFields.RemoveAt(index); }

        /// <summary>Puts the fields in the given order; every field must be named once.</summary>
        public void SetFieldOrder(IList<ScheduleFieldId> fieldIds)
        {
            Document?.CheckModifiable();
            if (fieldIds.Count != Fields.Count || fieldIds.Distinct().Count() != Fields.Count || fieldIds.Any(id => GetField(id) == null))
                throw new Exceptions.ArgumentException("The order must name each field once.");
            var ordered = fieldIds.Select(GetField).ToList();
            Fields.Clear();
            Fields.AddRange(ordered);
        }
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Copies elements a view owns into another view, moved by the transform's origin.</summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            var document = destinationView.Document;
            document.CheckModifiable();
            var copies = new List<ElementId>();
            foreach (var id in elementsToCopy)
            {
                var original = sourceView.Document.GetElement(id);
                var copy = original.Copy();
                copy.OwnerViewId = destinationView.Id;
                if (copy is TextNote note && original is TextNote source)
                {
                    // Only the transform's origin is added, and only to text notes; Revit applies
                    // the whole transform, rotation included, to every copy.
                    note.Coord = source.Coord + (additionalTransform?.Origin ?? XYZ.Zero);
                    note.Text = source.Text;
                }
                copies.Add(document.AddElement(copy).Id);
            }
            return copies;
        }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type) : this(name, new ForgeTypeId(type.ToString())) { }
        public bool Visible { get; set; } = true;
    }

}

namespace Autodesk.Revit.DB.Events
{
    public partial class FailuresProcessingEventArgs
    {
        readonly FailuresAccessor accessor = new FailuresAccessor();
        public FailuresAccessor GetFailuresAccessor() => accessor;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>Raised when a transaction with failures is committed; the stand-in raises none.</summary>
        public event EventHandler<DB.Events.FailuresProcessingEventArgs> FailuresProcessing;
    }
}
