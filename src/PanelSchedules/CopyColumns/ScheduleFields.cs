using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Adds the add-in's Sort, Hidden and Identity parameters to the schedule as hidden columns. It
    /// keeps the resulting fields so they can be hidden again or removed later.
    /// </summary>
    public class ScheduleFields
    {
        private ScheduleData ScheduleData;
private ScheduleField
            Identity = null;
        private ScheduleField Sort = null;
        private List<ScheduleField> HiddenFields = null;
        private List<Field> Fields = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleFields(ScheduleData scheduleData)
        {
            this.InitializeProperties(scheduleData);

            this.ShowSortGroupFields();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties(ScheduleData scheduleData)
            {
                this.ScheduleData = scheduleData;
                this.Identity = null;
                this.Sort = null;
                this.HiddenFields = new List<ScheduleField>();
                this.Fields = new List<Field>();
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSortGroupFields()
            {
                ScheduleDefinition definition =
                    this.ScheduleData.Schedule.Definition;

                foreach (SchedulableField schedulableField
                         in definition.GetSchedulableFields())
                {
                    // A field not backed by a parameter can never be one of the add-in parameters,
                    // so it is skipped.
                    if (schedulableField.ParameterId == ElementId.InvalidElementId)
                    {
                        continue;
                    }

                    if (schedulableField.ParameterId
                        == Execute.AddinParameters.Sort.ElementId)
                    {
                        ScheduleField field
                            = this.GetField(schedulableField, definition.GetFieldCount());
                            
                        field.ColumnHeading = "Sort";
                        // Hidden so the sort key stays in the definition without showing on the
                        // sheet.
                        field.IsHidden = true;

                        this.Sort = field;

                        continue;
                    }

                    if (schedulableField.ParameterId
                        == Execute.AddinParameters.Hidden.ElementId)
                    {
                        ScheduleField field
                            = this.GetField(schedulableField, definition.GetFieldCount());
                            
                        field.IsHidden = true;

                        // Kept in a list so HideFields can hide them again after they have been
                        // shown.
                        this.HiddenFields.Add(field);

                        continue;
                    }

                    if (schedulableField.ParameterId
                        == Execute.AddinParameters.Identity.ElementId)
                    {
                        ScheduleField field
                            = this.GetField(schedulableField, definition.GetFieldCount());
                            
                        field.ColumnHeading = "Id";
                        field.IsHidden = true;

                        this.Identity = field;

                        continue;
                    }
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ScheduleField GetField(SchedulableField schedulableField, int fieldIndex)
            {
                ScheduleField field
                    = this.ScheduleData.Schedule.Definition.AddField(schedulableField);
                // SheetColumnWidth is in feet, so 100 / 304.8 ≈ 0.328 ft, which is 100 mm.
                field.SheetColumnWidth = 100d / 304.8;

                return field;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddIdentity()
            {
                // Returns false without touching the schedule when an Identity column already
                // exists. True means one was added.
                if (this.Identity != null)
                {
                    return false;
                }

                this.Identity = this.GetField(Execute.AddinParameters.Identity, 0);
                this.Identity.ColumnHeading = "Id";
                this.Identity.IsHidden = true;

                return true;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIdentity()
            {
                // With no Identity column there is nothing to remove.
                if (this.Identity == null)
                {
                    return;
                }

                this.ScheduleData.Schedule.Definition.RemoveField(this.Identity.FieldId);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeFields()
            {
                ScheduleDefinition definition =
                    this.ScheduleData.Schedule.Definition;

                foreach (ScheduleField field in this.HiddenFields)
                {
                    field.IsHidden = false;
                }

                if (this.Sort != null)
                {
                    this.Sort.IsHidden = false;
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideFields()
            {
                // Only the Hidden fields and Sort are hidden again here. Identity is left as it
                // is.
                foreach (ScheduleField field in this.HiddenFields)
                {
                    field.IsHidden = true;
                }

                if (this.Sort != null)
                {
                    this.Sort.IsHidden = true;
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetFieldIndex(ScheduleFieldId idScheduleField)
            {
                return this.ScheduleData.Schedule.GetField(idScheduleField).FieldIndex;
            }
    }
}
