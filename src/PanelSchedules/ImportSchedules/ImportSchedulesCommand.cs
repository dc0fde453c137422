using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using OfficeOpenXml;
using RevitTools.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelSchedules.ImportSchedules
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ImportSchedulesCommand : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// This field is set in Execute before the dialog opens. SetParameter opens its transaction
        /// on it, so it cannot be used before Execute runs.
        /// </summary>
        public Document Document;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApplication = commandData.Application;
            Document document = uiApplication.ActiveUIDocument.Document;
            this.Document = document;
            if (new ImportSchedulesForm().ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return Autodesk.Revit.UI.Result.Cancelled;
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleField GetScheduleField(ViewSchedule vs, string Name)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateParameterValue(ViewSchedule vs, KeyValuePair<int, string> column, ExcelWorksheet sheet, int startRow, ElementId paramID, int columnID, TableSectionData tsd)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(Parameter p, string newValue)
        {
            // One Transaction serves the whole call. Only one switch branch calls Apply, so it is
            // started at most once and then either committed or rolled back.
            Transaction transaction = new Transaction(this.Document, "Set parameter");

            void Apply(Func<bool> set)
            {
                transaction.Start();
                bool succeeded = false;
                // Exceptions from Set are swallowed and treated as failure. A bad value only rolls
                // back, and the caller gets no signal.
                try
                {
                    succeeded = set();
                }
                catch (Exception)
                {
                    succeeded = false;
                }
                if (!succeeded)
                    transaction.RollBack();
                else
                    transaction.Commit();
            }

            // ElementId and None storage types match no case and are left unchanged.
            switch (p.StorageType)
            {
                case StorageType.Integer:
                    int intValue;
                    // Text that does not parse leaves the parameter unchanged without starting the
                    // transaction. For example, "12.0" fails integer parsing.
                    if (!int.TryParse(newValue, out intValue))
                        break;
                    Apply(() => p.Set(intValue));
                    break;
                case StorageType.Double:
                    double doubleValue;
                    if (!double.TryParse(newValue, out doubleValue))
                        break;
                    // Measurable values are taken in the parameter's display unit and converted to
                    // internal units. For example, 1000 with millimetres becomes about 3.28 feet.
                    // Parsing uses the current culture.
                    Apply(() => p.Set(UnitUtils.IsMeasurableSpec(p.Definition.GetDataType())
                        ? UnitUtils.ConvertToInternalUnits(doubleValue, p.GetUnitTypeId())
                        : doubleValue));
                    break;
                case StorageType.String:
                    Apply(() => p.Set(newValue));
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetParameter(Element el, ElementId paramID)
        {
            // A null element yields null rather than throwing.
            if (el == null)
                return null;
            // The id match searches the element's own parameters first. The type is searched by
            // name only when the id resolves to an element, such as a ParameterElement.
            Parameter parameter = el.Parameters.Cast<Parameter>().FirstOrDefault<Parameter>(o => o.Id == paramID);
            if (parameter != null || el.Document.GetElement(paramID) == null)
                return parameter;
            string name = el.Document.GetElement(paramID).Name;
            ElementType elementType = el.Document.GetElement(el.GetTypeId()) as ElementType;
            if (elementType == null)
                return parameter;
            // Matching on the type is by definition name, so the first same-named type parameter
            // wins.
            return elementType.Parameters.Cast<Parameter>().FirstOrDefault<Parameter>(o => o.Definition.Name == name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetParameterElementOrType(Element el, ElementId paramID, Autodesk.Revit.DB.Document doc)
        {
            Parameter parameter = el.Parameters.Cast<Parameter>().FirstOrDefault<Parameter>(o => o.Id == paramID);
            if (parameter != null || doc.GetElement(paramID) == null)
                return parameter;
            string name = doc.GetElement(paramID).Name;
            // Unlike GetParameter, this also tries a name match on the instance before falling
            // back to the type. The first same-named instance parameter is returned.
            foreach (Parameter namedParameter in el.Parameters.Cast<Parameter>().Where<Parameter>(o => o.Definition.Name.Equals(name)))
                return namedParameter;
            ElementType elementType = doc.GetElement(el.GetTypeId()) as ElementType;
            Parameter typeParameter;
            if (elementType == null)
            {
                typeParameter = parameter;
            }
            else
            {
                typeParameter = elementType.Parameters.Cast<Parameter>().FirstOrDefault<Parameter>(o => o.Definition.Name == name);
            }
            return typeParameter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewSchedule FindScheduleView(string name)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, string> GetColumnNames(ExcelWorksheet sheet, int rowColumnHeadersID)
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            // An address like "3:3" selects the whole row. EPPlus enumerates only existing cells,
            // so keys are 1-based column numbers, e.g. {1:"Mark", 3:"Width"} when column 2 is
            // empty. Column numbers are distinct, so Add never hits a duplicate key.
            foreach (ExcelRangeBase cell in sheet.Cells[rowColumnHeadersID + ":" + rowColumnHeadersID])
            {
                dictionary.Add(cell.Start.Column, cell.Text);
            }
            return dictionary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int[] GetColumnID(ExcelWorksheet sheet)
        {
            return null;
        }
    }
}
