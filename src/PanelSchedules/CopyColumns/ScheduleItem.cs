using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Wraps one element with its four-part sort data and moves values between its parameters and
    /// schedule cells.
    /// </summary>
    public class ScheduleItem
    {
    public Element Element;

        private SortingData SortingData;

        public string IdText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws when the element lacks the Identity parameter, since LookParameter then
                // returns null.
                return this.Element.LookParameter(Execute.AddinParameters.Identity)
                    .AsString();
            }
        }

        public int GroupNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SortingData.GroupNumber;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SortingData.GroupNumber = value;
            }
        }

        public bool Marked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Si está marcado es igual que el primero, que es el orden.
                bool b = this.SortingData.IsEqual(Execute.Application.ScheduleItems.Items[0]);

                return b;
            }
        }

        public bool InGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // El del grupo 0 son los sin Id.

                bool b = (Execute.Application.ScheduleItems.Items[0].SortingData.GroupNumber > 0)
                       && this.SortingData.IsEqual(
                           Execute.Application.ScheduleItems.Items[0]);
                return b;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleItem(Element element)
        {
            this.Element = element;
            this.SortingData = new SortingData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIdentity()
            {
                this.Element.LookParameter(Execute.AddinParameters.Identity).Set(this.Element.Id.IntegerValue.ToString());
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSort(int groupNumber)
            {
                // The group number is stored before the sort string is written to the element's
                // Sort parameter.
                this.SortingData.GroupNumber = groupNumber;

                this.Element.LookParameter(Execute.AddinParameters.Sort).Set(this.SortingData.GetString(groupNumber));
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetString(int index)
            {
                return this.SortingData.GetString(index);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetString(string value)
            {
                return this.SortingData.SetString(value);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(ScheduleItem item)
            {
                bool b = this.SortingData.IsEqual(item);
                return b;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetSourceValue(CopyData copyData, int row)
            {
                // Only the first field of the source column is read.
                int column = copyData.SourceColumn.ScheduleFields.Fields[0].FieldIndex;

                TableCell
                    cell = copyData.Source.TableData.GetCellText(row, column);
                // Keeps only the text before the first line break that is followed by a space.
                string text = cell.Text.RemoveBlankRow();

                if (text == "")
                {
                    return "";
                }

                // Whole numbers become int; anything else stays a string with the decimal symbol
                // turned into a dot. For example, "12" gives 12, and "1,5" under a comma culture
                // gives "1.5".
                object value = text.ConvertToInt();

                // For double formats the cell text is dropped and the element's own value is used
                // instead, in internal units. This is null when the parameter cannot be read.
                if (copyData.SourceColumn.Format.isDouble())
                {
                    value = this.GetAsDouble(
                        copyData.SourceColumn.Settings.SourceParameter.ElementId);
                }

                return value;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double? GetAsDouble(ElementId idParameter)
            {
                // Any failure, including a missing parameter, yields null instead of an exception.
                try
                {
                    return this.Element.LookParameter(idParameter).AsDouble();

                }
                catch (Exception)
                {
                    return null;
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Parameter GetParameter(ElementId idParameter)
            {
                // A type parameter takes precedence, so when both the type and the instance carry
                // the id, the type's value is changed for every instance of that type.
                if (this.Element.LookTypeParameter(idParameter) == null)
                {
                    return this.Element.LookParameter(idParameter);
                }

                return this.Element.GetElementType().LookParameter(idParameter);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CopyResult SetParameter(FormatFactory factory, object value)
            {
                CopyResult result = CopyResult.Copy;

                // The destination is always the first rule's destination parameter.
                Parameter parameter
                    = this.GetParameter(
                        Execute.Application.CopyColumnsData.RuleCollection
                            .FirstRule.SourceColumn.Settings.DestinationParameter
                            .ElementId);

                // A fixed factory skips conversion, and the value is written as given.
                if (!factory.Fixed)
                {
                    factory.SetSourceValue(value);

                    try
                    {
                        value = factory.Compute();
                    }
                    catch (Exception)
                    {
                        // After a failed conversion an empty value is still written, but the
                        // result stays Error.
                        value = "";
                        result = CopyResult.Error;
                    }
                }

                try
                {
                    bool success = parameter.Set(value);

                    if ((parameter.StorageType == StorageType.Double) && !success
                        && (value is string))
                    {
                        // A double parameter that rejects a string gets a second try, parsing it
                        // as a display string with units.
                        success = parameter.SetValueString((string) value);
                    }

                    if (!success)
                    {
                        result = CopyResult.Error;
                    }
                }
                catch (Exception)
                {
                    // Any exception, including a missing destination parameter, is reported as
                    // Error rather than thrown.
                    result = CopyResult.Error;
                }

                return result;
            }
    }
}
