using System;
using System.CodeDom;
using System.Reflection.Emit;
using System.Windows.Media.TextFormatting;
using Ixsato.Licence.ClientServices.REST;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using RevitTools.Core.Common;
using RevitTools.Internal;
using RevitTools.Internal.Extensions;
using RevitTools.PanelSchedules.Schedules.Import;
using RevitTools.Properties;
using Color = System.Drawing.Color;
using Element = Autodesk.Revit.DB.Element;
using MessageBox = LanraTec.WPFMessage.MessageBox;

namespace RevitTools.PanelSchedules.Schedules
{
    /// <summary>
    /// Wraps a parameter found either on the element or on its type. ElementType is set only when
    /// the lookup fell back to the type.
    /// </summary>
    public class ParameterData
    {
        public Parameter Parameter;
        public ElementType ElementType;
        public bool ValidParameter => Parameter != null || ElementType != null;
        /// <summary>
        /// True only when the type was found but the parameter was not on it.
        /// </summary>
        public bool TypeParameter => ElementType != null && Parameter == null;
        public ParameterData()
        {
        }

        /// <summary>
        /// For finding the parameters of one element by their names (Get).
        /// </summary>
        public ParameterData(Element element)
        {
            Element = element;
        }

        private Element Element;

        /// <summary>
        /// Looks up the parameter named by the value (a column header) on the element, then on its
        /// type, and returns its id as text; null when neither has it.
        /// </summary>
        public string Get(object value)
        {
            var name = value?.ToString();
            if (string.IsNullOrEmpty(name) || Element == null) return null;

            Parameter = Element.LookupParameter(name);
            if (Parameter == null)
            {
                ElementType = Element.Document.GetElement(Element.GetTypeId()) as ElementType;
                Parameter = ElementType?.LookupParameter(name);
            }

            return Parameter?.Id.IntegerValue.ToString();
        }

        /// <summary>
        /// For one exported cell: the parameter of its column, on its row's element or type.
        /// </summary>
        public ParameterData(Export.CellData cellData, Export.ScheduleItem scheduleItem)
        {
            Element = scheduleItem.Element;
            var idParameter = cellData.ScheduleData.GetCellParameter(cellData.RowNumber, cellData.CellNumber - 1);
            var found = Element.GetParameter(idParameter);
            Parameter = found.Parameter;
            ElementType = found.ElementType;
        }

        public bool IsValid => Parameter != null;

        /// <summary>
        /// The value as the schedule shows it: text as it is, other values as their display text.
        /// </summary>
        public object FormatedValue => Parameter?.StorageType == StorageType.String ? Parameter.AsString() : Parameter?.AsValueString();

        public Parameter GetElementParameter()
        {
            return Parameter;
        }

        public bool IsImageParameter => Parameter != null && Parameter.Definition.ParameterType == ParameterType.Image;

        /// <summary>
        /// Editable when an instance or type parameter is writable, or when only a type is known.
        /// </summary>
        public bool IsEditable => Parameter != null && !Parameter.IsReadOnly ||
                                   ElementType != null && Parameter == null;

        /// <summary>
        /// Writable parameters get NonTypeColor and read-only ones get TypeColor. Both are
        /// "fill:font" pairs.
        /// </summary>
        public string Color
        {
            get
            {
                string color = string.Empty;
                // si no hay filtros prioritarios de tipo, se hace este filtro para aplicar mismo filtro a los que son editables
                if (!Parameter.IsReadOnly || color.Contains(Dataset.NonTypeColor)) return Dataset.NonTypeColor;
                else color = Dataset.TypeColor ;

                return color;
            }
        }

        private string GetAsString(object value)
        {
            // A type parameter has no parameter of its own to read (nor a name to look up on the
            // type), so its value stays as it is.
            switch (TypeParameter ? (double?)null : Parameter.AsDouble())
            {
                case double d when Parameter.Definition.ParameterType == ParameterType.Number ||
                                   Parameter.Definition.ParameterType == ParameterType.Length ||
                                   Parameter.Definition.ParameterType == ParameterType.Area ||
                                   Parameter.Definition.ParameterType == ParameterType.Volume ||
                                   Parameter.Definition.ParameterType == ParameterType.Angle ||
                                   Parameter.Definition.ParameterType == ParameterType.Currency ||
                                   Parameter.Definition.ParameterType == ParameterType.Speed:
                    value = d.ToString(Dataset.GeneralAccuracy);
                    break;
            }

            return value?.ToString();
        }

        /// <summary>
        /// For double storage, a null or empty value becomes "0" before parsing. Other storage
        /// types return the value unchanged.
        /// </summary>
        private object GetAsDouble(object value)
        {
            switch (Parameter.StorageType)
            {
                case StorageType.Double:
                    if (value == null || value == "") value = "0";
                    value = value.ToString().GetADouble();
                    break;
            }

            return value;
        }

        private object GetAsInteger(object value)
        {
            switch (Parameter.Definition.ParameterType)
            {
                case ParameterType.YesNo:
                {
                    value = value.ToString().ConvertYesNoToInt();
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// A null value is treated as 0.
        /// </summary>
        private ImportResultItem SetAsDouble(object value)
        {
            if (value == null) value = "0";
            double number = value.ToString().GetADouble();
            // Text that does not parse (NaN) is reported as NotValid, and the parameter is left
            // untouched.
            if (double.IsNaN(number)) return new ImportResultItem()
                            {
                                Result = $"{Settings.Default.KeyNotValidNumber}: {value}",
                                ResultType = ImportResultType.NotValid
            };
            Parameter.Set(number);

            return new ImportResultItem() { ResultType = ImportResultType.NoData};
        }

        /// <summary>
        /// Tries an actual int first, then integer text, then "true"/"false" as 1/0. Anything else
        /// becomes 0, so "12" gives 12, "True" gives 1 and "x" gives 0.
        /// </summary>
        private ImportResultItem SetAsInteger(object value)
        {
            if (value == null) value = "0";
            int parsedInt;
            int intValue;
            if (value is int) intValue = (int) value;
            else if (int.TryParse(value.ToString(), out parsedInt))
                intValue = parsedInt;
            else
            {
                bool.TryParse(value.ToString(), out bool boolValue);
                intValue = boolValue ? 1 : 0;
            }

            Parameter.Set(intValue);

            return new ImportResultItem() {ResultType = ImportResultType.NoData};

        }

        /// <summary>
        /// A null value becomes 0, which means false.
        /// </summary>
        private ImportResultItem SetAsBoolean(object value)
        {
            if (value == null) value = 0;
            bool yes;
            switch (value)
            {
                case bool boolValue:
                    yes = boolValue;
                    break;
                // Only 0 and 1 map directly. Other ints, such as 2, go to the string conversion
                // below.
                case int num when num == 0:
                    yes = false;
                    break;
                case int num when num == 1:
                    yes = true;
                    break;
                default:
                    yes = value.ToString().ConvertStringToYesNo();
                    break;
            }

            Parameter.Set(yes ? 1 : 0);

            return new ImportResultItem() { ResultType = ImportResultType.NoData };
        }

        /// <summary>
        /// When Set returns false, the result is NotAssignable with the value cut to 250
        /// characters.
        /// </summary>
        private ImportResultItem SetAsString(object value)
        {
            return Parameter.Set(value.ToString())?new ImportResultItem(){ResultType = ImportResultType.NoData}:new ImportResultItem() {ResultType = ImportResultType.NotAssignable, Result = $"{Settings.Default.KeyNotAssignable} \"{value.ToString().Truncate(250)}\"" };
        }

        /// <summary>
        /// A null parameter or null value gives NoData and changes nothing. Parameter.Set needs an
        /// open transaction, so this must be called inside one.
        /// </summary>
        public ImportResultItem SetParameter(object value)
        {
            if (Parameter == null || value == null)
            {
                return new ImportResultItem() { ResultType = ImportResultType.NoData };
            }

            ImportResultItem result;

            switch (Parameter.StorageType)
            {
                case StorageType.Double:
                    result = SetAsDouble(value);
                    break;
                case StorageType.Integer:
                    result = SetAsInteger(value);
                    break;
                case StorageType.ElementId:
                case StorageType.None:
                    // Id text that does not parse leaves the parameter unchanged and is reported
                    // as NoData, not as an error.
                    result = value.ToString().Parse(out ElementId elementId)
                        ? Parameter.Set(elementId)?new ImportResultItem() {ResultType = ImportResultType.NoData}:new ImportResultItem(){ResultType = ImportResultType.Exception, Result = $"{Settings.Default.KeyParameterException} {Parameter.Id} {Parameter.Definition.Name}"}
                        : new ImportResultItem() { ResultType = ImportResultType.NoData };
                    break;
                case StorageType.String:
                    // YesNo definitions stored as strings go through the boolean path.
                    if (Parameter.Definition.ParameterType == ParameterType.YesNo)
                    {
                        result = SetAsBoolean(value);
                    }
                    else result = SetAsString(value);
                    break;
                default:
                    result = new ImportResultItem() { ResultType = ImportResultType.NoData };
                    break;
            }
            return result;
        }

    }
}
