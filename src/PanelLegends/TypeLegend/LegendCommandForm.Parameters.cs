using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// The parameter list's side of the form: the default columns of a category, columns added
    /// from the schedulable fields or moved in the grid, the visibility of the group and filter
    /// controls, the options the options dialog sets and the change notice.
    /// </summary>
    public partial class LegendCommandForm
    {
        private ToolTip toolTip1 = new ToolTip();

        /// <summary>
        /// Width in millimetres of a new column: the least the grid accepts.
        /// </summary>
        private const double DefaultColumnWidth = 5;

        /// <summary>
        /// A legend view is placed on the sheet, so the schedule is placed above it.
        /// </summary>
        private bool viewExists => SourceView != null;

        /// <summary>
        /// The parameters the grid showed before its last change, and the one a row removal took
        /// out of the list, so that a row moved up or down is put back at its new place.
        /// </summary>
        private List<TypeParameter> gridParameters = new List<TypeParameter>();
        private TypeParameter removedParameter;

        /// <summary>
        /// The filter operators the operator combo offers, apart from the schedulable fields' source.
        /// </summary>
        private readonly BindingSource OperatorBindingSource = new BindingSource();

        /// <summary>
        /// Raised when a choice that the legend's schedule is built from changes, unless the form
        /// is loading.
        /// </summary>
        public event EventHandler ScheduleBuildingDataChanged;

        public void RaiseScheduleBuildingDataChanged()
        {
            if (Loading)
                return;
            ScheduleBuildingDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Font size of the schedule's title, as the options dialog sets it.
        /// </summary>
        public double ScheduleHeaderFontSize
        {
            get => ScheduleTitleFontSize;
            set => ScheduleTitleFontSize = value;
        }

        /// <summary>
        /// Offset of the table on the sheet, as the options dialog sets it.
        /// </summary>
        public System.Windows.Point SheetTableOffset
        {
            get => new System.Windows.Point(SheetTableOffsetX, SheetTableOffsetY);
            set
            {
                SheetTableOffsetX = value.X;
                SheetTableOffsetY = value.Y;
            }
        }

        /// <summary>
        /// Notes which parameter a removal of a grid row took out of the list.
        /// </summary>
        private void OnParameterListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted && TypeParameters != null)
                removedParameter = gridParameters.FirstOrDefault(p => !TypeParameters.Contains(p)) ?? removedParameter;
            gridParameters = TypeParameters == null ? new List<TypeParameter>() : TypeParameters.ToList();
        }

        /// <summary>
        /// The class of default columns of each category whose types a legend describes.
        /// </summary>
        private static readonly Dictionary<BuiltInCategory, string> TypeParameterClasses = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Doors, "Door" },
            { BuiltInCategory.OST_Windows, "Window" },
            { BuiltInCategory.OST_Walls, "Wall" },
            { BuiltInCategory.OST_Floors, "Floor" },
            { BuiltInCategory.OST_Ceilings, "Ceiling" },
            { BuiltInCategory.OST_Roofs, "Roof" },
            { BuiltInCategory.OST_TextNotes, "Text" },
        };

        /// <summary>
        /// Fills the categories, their types and the title blocks from the project where the
        /// profile holds none: one category for each of the document's categories, one subcategory
        /// for each type of these categories, one title block for each title block type.
        /// </summary>
        public void LoadProjectData()
        {
            if (TypeCategories.Count == 0 && DocumentCategories != null)
            {
                foreach (KeyValuePair<int, string> category in DocumentCategories)
                {
                    TypeParameterClasses.TryGetValue((BuiltInCategory)category.Key, out string typeParameterClass);
                    TypeCategories.Add(new TypeCategory { CategoryID = category.Key, CategoryName = category.Value, Subcategory = string.Empty, TypeParameterClass = typeParameterClass });
                }
            }
            if (TypeSubCategories.Count == 0 && SubCategories != null)
            {
                foreach (KeyValuePair<int, string> type in SubCategories)
                    TypeSubCategories.Add(new TypeSubCategory { CategoryID = type.Key, CategoryName = type.Value });
            }
            if (TitleBlocks.Count == 0)
            {
                foreach (FamilySymbol symbol in new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_TitleBlocks).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>())
                    TitleBlocks.Add(new TitleBlock(symbol));
            }
        }

        /// <summary>
        /// The fields a schedule of the category offers, read from a schedule made in a transaction
        /// that is rolled back; none without a category or for one that no schedule lists.
        /// </summary>
        public IList<SchedulableField> GetSchedulableFields(TypeCategory category)
        {
            if (category == null || !ViewSchedule.IsValidCategoryForSchedule(new ElementId(category.CategoryID)))
                return new List<SchedulableField>();
            using (Transaction t = new Transaction(Document, "Schedulable fields"))
            {
                t.Start();
                IList<SchedulableField> fields = ViewSchedule.CreateSchedule(Document, new ElementId(category.CategoryID)).Definition.GetSchedulableFields();
                t.RollBack();
                return fields;
            }
        }

        /// <summary>
        /// Puts the parameter whose row was just removed back at the index and renumbers the rows.
        /// </summary>
        public void SetSelectedParameterOrderPosition(int index)
        {
            if (removedParameter == null)
                return;
            TypeParameters.Remove(removedParameter);
            TypeParameters.Insert(Math.Max(0, Math.Min(index, TypeParameters.Count)), removedParameter);
            removedParameter = null;
            RefreshParameterRows();
        }

        /// <summary>
        /// Adds the schedulable field as a ticked column of the chosen category at the index.
        /// </summary>
        public void AddColumnToSchedule(SchedulableField field, int index)
        {
            if (field == null || TypeParameters.Any(p => p.ParameterId == field.ParameterId))
                return;
            string name = field.GetName(Document);
            TypeParameter tp = new TypeParameter
            {
                Id = field.ParameterId.IntegerValue,
                ParameterId = field.ParameterId,
                FieldType = field.FieldType,
                Name = name,
                DisplayName = name,
                CategoryID = SelectedTypeCategory?.CategoryID ?? -1,
                CategoryName = SelectedTypeCategory?.CategoryName,
                StorageType = GetStorageType(SelectedTypeCategory, field.ParameterId),
                Width = DefaultColumnWidth,
                Checked = true
            };
            TypeParameters.Insert(Math.Max(0, Math.Min(index, TypeParameters.Count)), tp);
            RefreshParameterRows();
            RaiseScheduleBuildingDataChanged();
        }

        /// <summary>
        /// Appends the built-in type parameter as a ticked column of the chosen category, named as
        /// Revit labels it; the category's name is taken from the document's categories.
        /// </summary>
        public void SetTypeParameterDefaultOrder(List<TypeParameter> list, Dictionary<int, string> categories, BuiltInParameter parameter)
        {
            TypeCategory category = SelectedTypeCategory;
            if (category == null || list.Any(p => p.Id == (int)parameter))
                return;
            string name = LabelUtils.GetLabelFor(parameter);
            list.Add(new TypeParameter
            {
                Id = (int)parameter,
                ParameterId = new ElementId(parameter),
                FieldType = ScheduleFieldType.ElementType,
                Name = name,
                DisplayName = name,
                CategoryID = category.CategoryID,
                CategoryName = categories != null && categories.TryGetValue(category.CategoryID, out string catName) ? catName : category.CategoryName,
                StorageType = GetStorageType(category, new ElementId(parameter)),
                Width = DefaultColumnWidth,
                Checked = true,
                RowNumber = list.Count + 1
            });
        }

        /// <summary>
        /// The kind of value the parameter holds on the category's types; text when no type holds it.
        /// </summary>
        private StorageType GetStorageType(TypeCategory category, ElementId parameterId)
        {
            if (category == null)
                return StorageType.String;
            Parameter parameter = new FilteredElementCollector(Document)
                .OfCategoryId(new ElementId(category.CategoryID))
                .WhereElementIsElementType()
                .Select(e => e.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == parameterId))
                .FirstOrDefault(p => p != null);
            return parameter?.StorageType ?? StorageType.String;
        }

        private void RefreshParameterRows()
        {
            for (int i = 0; i < TypeParameters.Count; i++)
                TypeParameters[i].RowNumber = i + 1;
            ParameterBindingSource.ListChanged -= OnParameterListChanged;
            ParameterBindingSource.ListChanged += OnParameterListChanged;
            ParameterBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Hides the group-by choice (true) or shows it; a hidden choice groups by nothing.
        /// </summary>
        public void ChangeGroupVisibility(bool hide)
        {
            cb_GroupBy.Visible = !hide;
            if (hide)
                cb_GroupBy.SelectedItem = null;
        }

        /// <summary>
        /// Hides the filter's parameter, operator and value (true) or shows them.
        /// </summary>
        public void ChangeFilterVisibility(bool hide)
        {
            cb_FilterBy.Visible = !hide;
            cb_FilterOperator.Visible = !hide;
            tb_FilterValue.Visible = !hide;
        }
    }
}
