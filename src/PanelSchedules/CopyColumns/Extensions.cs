using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    public static class Extensions
    {
        #region CONVERSION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Serialize(this object instance)
        {
            return Utils.SerializeObject(instance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Deserialize<T>(this string serializedInstance)
        {
            return Utils.DeserializeObject<T>(serializedInstance);
        }
        #endregion

        /// <summary>
        /// Null when the element has no type, since its type id is then invalid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementType GetElementType(this Element element)
        {
            ElementId idType = element.GetTypeId();

            return element.Document.GetElement(idType) as ElementType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataStorage GetDataStorage(this Document document, string dataStorageName)
        {
            return Utils.FindDataStorage(document, dataStorageName);
        }

        #region PARAMETROS

        /// <summary>
        /// Tries the instance parameter first, then the type's. Returns null for an invalid id or
        /// when neither has it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter LookElementParameter(this Element element, ElementId idParameter)
        {
            if (idParameter == ElementId.InvalidElementId)
            {
                return null;
            }

            return element.LookParameter(idParameter) ?? element.LookTypeParameter(idParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter LookParameter(this Element element, ElementId idParameter)
        {
            if (idParameter == ElementId.InvalidElementId)
            {
                return null;
            }

            // Matches by definition id, so shared and built-in parameters are found alike; the
            // first match wins.
            foreach (Parameter parameter in element.Parameters)
            {
                // Some parameters carry no definition and cannot be matched.
                if (parameter.Definition == null)
                {
                    continue;
                }

                if (parameter.Definition.GetParameterId() == idParameter)
                {
                    return parameter;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter LookTypeParameter(this Element element, ElementId idParameter)
        {
            // Null when the element has no type.
            ElementType type = element.GetElementType();

            if (type == null)
            {
                return null;
            }

            foreach (Parameter parameter in type.Parameters)
            {
                if (parameter.Definition == null)
                {
                    continue;
                }

                if (parameter.Definition.GetParameterId() == idParameter)
                {
                    return parameter;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetValue(this Parameter parameter)
        {
            object value = null;

            // Null for a missing parameter or one with no value, so callers must handle null
            // before unboxing.
            if (parameter == null || !parameter.HasValue)
            {
                return value;
            }

            else if (parameter.StorageType == StorageType.None)
            {
                // Storage type None has no raw value, so the display string is used instead.
                value = parameter.AsValueString();
            }
            else if (parameter.StorageType == StorageType.Double)
            {
                value = parameter.AsDouble();
            }
            else if (parameter.StorageType == StorageType.Integer)
            {
                value = parameter.AsInteger();
            }
            else if (parameter.StorageType == StorageType.String)
            {
                value = parameter.AsString();
            }
            else if (parameter.StorageType == StorageType.ElementId)
            {
                value = parameter.AsElementId();
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AsStringValue(this Parameter parameter)
        {
            object value;

            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    // Doubles are in Revit internal units and printed with the current culture,
                    // not the project's display format.
                    value = parameter.AsDouble();

                    break;

                case StorageType.ElementId:
                    {
                        Document document = parameter.Element.Document;

                        if (parameter.AsElementId() == ElementId.InvalidElementId)
                        {
                            value = "";
                        }
                        else
                        {
                            // Element-id parameters show the referenced element's name, or an
                            // empty string when unset.
                            value = document.GetElement(parameter.AsElementId()).Name;
                        }

                        break;
                    }

                case StorageType.Integer:
                    value = parameter.AsInteger();

                    break;

                case StorageType.String:
                    value = parameter.AsString();

                    break;

                default:
                    value = default;

                    break;
            }

            return value?.ToString() ?? "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementId GetElementId(this string idElement)
        {
            // Throws FormatException for non-numeric text and OverflowException outside the int
            // range. "123" gives element id 123.
            return new ElementId(int.Parse(idElement));
        }
        #endregion

        #region REVIT_COMMON

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CategorySet GetCategory(this ViewSchedule viewSchedule)
        {
            // Relies on the first schedulable field and throws when the schedule has none.
            SchedulableField schedulableField
                = viewSchedule.Definition.GetSchedulableFields()[0];

            // Instance fields use the schedule's own category. Otherwise the first category of
            // field 0 is used.
            ElementId idCategory = schedulableField.SchedulableFieldType
                                       == ScheduleFieldType.Instance
                                           ? viewSchedule.Definition.CategoryId
                                           : viewSchedule.Definition.GetField(0)
                                               .GetSchedulableField().GetCategoryIds()[0];

            Category category
                = viewSchedule.Definition.Document.Settings.Categories.get_Item(
                    (BuiltInCategory) idCategory.IntegerValue);

            CategorySet result = viewSchedule.Definition.Document.Application.Create.NewCategorySet();
            result.Insert(category);

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Units GetUnits(
            this Document document, FormatOptions sourceFormat, ForgeTypeId sourceType)
        {
            // Only the format for sourceType is replaced; all other unit settings stay as the
            // document has them.
            Units units = document.GetUnits();

            units.SetFormatOptions(sourceType, sourceFormat);

            return units;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFailureHandlingOptions(this Transaction tr)
            {
                FailureHandlingOptions failOpt = tr.GetFailureHandlingOptions();
                // Applied to the transaction so warnings raised at commit are deleted before Revit
                // shows them.
                failOpt.SetFailuresPreprocessor(new WarningSwallower());
                tr.SetFailureHandlingOptions(failOpt);
            }
        #endregion
        #region TRANSFORM

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveBlankRow(this string value)
        {
            // Keeps the text before the first newline that is followed by a space. For example,
            // "12\r\n 3" gives "12", and text without that sequence is returned whole.
            return value.Split(new string[]
                                   {Environment.NewLine + " "},
                               StringSplitOptions.None)[0];
        }
        #endregion
        #region INT

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ConvertToInt(this string value)
        {
            // The decimal symbol becomes a dot before parsing, so the string returned on failure
            // is the rewritten one.
            value = value.Replace(
                Execute.Application.Document.GetDecimalSymbol(), ".");

            int intValue = 0;
            // Only whole numbers in the current culture parse. "7" gives 7, while "2.5" stays a
            // string.
            bool success = int.TryParse(
                value, out intValue);

            return success ? (object) intValue : value;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDigitAccuracy(this Document document, string accuracy)
        {
            // Counts digits before the decimal symbol: "1" gives 0 and "100" gives 2.
            string first = accuracy.Split(document.GetDecimalSymbol().ToCharArray())[0];

            if (first == "1")
            {
                return 0;
            }

            return first.Length - 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAccuracy(
            this FormatOptions formatOptions, Document document, ForgeTypeId unitType)
        {
            double value = formatOptions.Accuracy;

            string result;

            // Accuracy for angle, slope and percentage is returned as the plain number.
            if (unitType == SpecTypeId.Angle || unitType == SpecTypeId.Slope
                || unitType == SpecTypeId.Percentage)
            {
                result = value.ToString();
            }
            else
            {
                string[] param = {"0", document.GetDecimalSymbol(), "0", ""};

                if (value >= 1)
                {
                    // Accuracies of 1 or more give "0" + symbol + "0" + "1", for example "0.01"
                    // with a dot symbol.
                    param[3] = "1";
                }
                else
                {
                    double divisor = 1;
                    int i;

                    // Divides by 10 until the divisor is at or below the accuracy, so 0.5 stops at
                    // 0.1. The 100-step cap ends the loop for a zero or negative accuracy.
                    for (i = 0; i < 100 && divisor > value; i++)
                    {
                        divisor /= 10;
                    }

                    param[2] = new string('0', i - 1);
                    param[3] = "1";
                }

                result = string.Join("", param);
            }

            return result;
        }

        #region UNITS

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDecimalSymbol(this Document document)
        {
            // Taken from the current thread culture, so it follows the user's regional settings
            // rather than the project units.
            return RemoveBlankRow(
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ForgeTypeId GetDisplayType(this Parameter parameter)
            {
                Document document = parameter.Element.Document;

                // In family documents, the family parameter's data type is preferred when one
                // exists. Otherwise the parameter's unit type is returned.
                if (document.IsFamilyDocument)
                {
                    FamilyManager fManager = document.FamilyManager;
                    FamilyParameter fParameter
                        = fManager.get_Parameter(parameter.Definition as InternalDefinition);

                    if (fParameter != null)
                    {
                        return fParameter.GetDataType();
                    }
                }

                return parameter.GetUnitTypeId();
            }
        #endregion
    }
}
