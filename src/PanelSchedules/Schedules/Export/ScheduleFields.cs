using System.Collections.Generic;
using Autodesk.Revit.DB;

using Autodesk.Revit.DB.ExtensibleStorage;
using System.Security.Cryptography;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// Manages the two hidden fields, Identity and Sort, on a schedule, plus an index of the
    /// remaining fields used to match cell text.
    /// </summary>
    public class ScheduleFields
    {
        private ScheduleData ScheduleData;

        private ScheduleField Identity;
        private ScheduleField Sort;
        private List<ScheduleField> HiddenFields;

        private List<Field> Fields;

        // Constructor de clase
        public ScheduleFields(ScheduleData scheduleData)
        {
            InitializeProperties(scheduleData);
        }
        // Función para inicializar las propiedades
        private void InitializeProperties(ScheduleData scheduleData)
        {
            this.ScheduleData = scheduleData;
            this.Fields = new List<Field>();
        }

        // Función para mostrar los campos de ordenación y agrupación
        private void ShowSortGroupFields()
        {
            // The result is never used; this method changes nothing.
            IList<SchedulableField> schedulableFields = ScheduleData.Definition.GetSchedulableFields();

        }

        // Función para generar un campo que devuelve nombre del archivo
        private ScheduleField GetField(SchedulableField schedulableField, int fieldIndex)
        {
            ScheduleField scheduleField;

            scheduleField = ScheduleData.Definition.AddField(schedulableField);

            this.Fields.Add(new Field(scheduleField, fieldIndex));

            return scheduleField;
        }

        // Añade los campos al principio de la tabla
        public bool AddIdentity()
        {

            // Campos del modelo
            SchedulableField ParamId;
            SchedulableField ParamSort;

            // Dependiendo del tamaño de la tabla, exporta los campos con seguridad o no
            int fieldCount = ScheduleData.Definition.GetFieldCount();
            ElementId parameterIdField;



            // Si no es un tamaño pequeño, como las tablas del modelo de revit,
            // se añaden los campos
            if ((fieldCount == 0) || (ScheduleData.RowsCount > 3))
            {

                using (Transaction t = new Transaction(ScheduleData.Document))
                {
                    t.Start("Panel Schedule Identity Fields");

                    // Muestra los campos de Sort
                    IList<SchedulableField> schedulableFields = ScheduleData.Definition.GetSchedulableFields();
                    // Each loop uses only the first schedulable field and then breaks, so just one
                    // candidate is ever considered.
                    foreach (var schedulableField in schedulableFields)
                    {
                        parameterIdField = schedulableField.ParameterId;

                        // Comprueba si ya se ha añadido la propiedad al esquema
                        if (ScheduleData.ContainsField("C_ID_Text") == null)
                        {
                            // El campo no existe, crea un id en forma de parámetro virtual
                            ParamId = schedulableField;
                            // The fieldIndex recorded here is the count taken before the add,
                            // which is the position of the new field at the end.
                            Identity = GetField(ParamId, fieldCount);
                            Identity.ColumnHeading = "C_ID_Text";
                            Identity.IsHidden = true;
                        }
                        else
                        {
                            // Already added by an earlier export: kept where it stands.
                            Identity = ScheduleData.ContainsField("C_ID_Text");
                        }

                        break;
                    }
                    // Muestra los campos de Sort
                    schedulableFields = ScheduleData.Definition.GetSchedulableFields();
                    foreach (var schedulableField in schedulableFields)
                    {
                        parameterIdField = schedulableField.ParameterId;

                        // Comprueba si ya se ha añadido la propiedad al esquema
                        if (ScheduleData.ContainsField("C_Sort_Index") == null)
                        {
                            // El campo no existe, crea un id en forma de parámetro virtual
                            ParamSort = schedulableField;
                            // Uses the stale field count plus 1 as its index, even if the identity
                            // field has already been added.
                            Sort = GetField(ParamSort, fieldCount + 1);
                            Sort.ColumnHeading = "C_Sort_Index";
                            Sort.IsHidden = true;
                        }
                        else
                        {
                            // Already added by an earlier export: kept where it stands.
                            Sort = ScheduleData.ContainsField("C_Sort_Index");
                        }

                        break;
                    }

                    t.Commit();

                }
            }


            return true;
        }
        // Función que elimina los campos si existen
        public void RemoveIdentity()
        {

            // Dependiendo del tamaño de la tabla, exporta los campos con seguridad o no
            int fieldCount = ScheduleData.Definition.GetFieldCount();

            // Si no es un tamaño pequeño, como las tablas del modelo de revit.
            if (fieldCount != 0 && ScheduleData.RowsCount > 3)
            {

                using (Transaction t = new Transaction(ScheduleData.Document))
                {
                    t.Start("Remove Identity");

                    // Comprueba si existe el campo id
                    // Id
                    if (fieldCount > 0)
                    {
                        // Removes the last two fields in turn, recounting after the first removal,
                        // on the assumption that they are the added identity and sort fields.
                        ScheduleData.Definition.RemoveField(ScheduleData.Definition.GetField(fieldCount - 1).FieldId);
                    }

                    fieldCount = ScheduleData.Definition.GetFieldCount();
                    // Sort
                    if (fieldCount > 0)
                    {
                        ScheduleData.Definition.RemoveField(ScheduleData.Definition.GetField(fieldCount - 1).FieldId);
                    }
                    

                    t.Commit();
                }
            }




        }

        // Inicializa la propiedad campo
        public void InitializeFields()
        {
            // Recolecta la cantidad de campos
            int fieldCount = ScheduleData.Definition.GetFieldCount();

            // Asigna todos los campos en la lista menos los que ya haya, que corresponden
            // a los campos añadidos previamente.
            for (int i = 2; i < fieldCount - 2; i++)
            {
                Fields.Add(new Field(ScheduleData.Definition.GetField(i), i));
            }
        }        

        // Función para ocultar los campos para la proyección
        public void HideFields()
        {
            int fieldCount = ScheduleData.Definition.GetFieldCount();
            // Identity and Sort are only set when AddIdentity actually ran its inner block.
            if (fieldCount >= 4 && Identity != null && Sort != null)
            {
                using (Transaction t = new Transaction(ScheduleData.Document))
                {
                    t.Start("Hide Identity Fields");

                    Identity.IsHidden = true;

                    Sort.IsHidden = true;

                    // Itemizing is forced on here, after hiding, while SetDefaultItemize records the
                    // previous setting.
                    ScheduleData.SetDefaultItemize();

                    t.Commit();
                }
            }
        }


        public int GetFieldIndex(ScheduleFieldId idScheduleField)
        {
            foreach (var field in Fields)
            {
                if (field.ScheduleField.FieldId == idScheduleField)
                {
                    return field.FieldIndex;
                }
            }
            // -1 means the field is not indexed; callers skip those fields.
            return -1;
        }
    }

    // Estructura auxiliar que almacena los datos de cada campo

    public class Field
    {
        public ScheduleField ScheduleField;

        public int FieldIndex;

        public Field(ScheduleField scheduleField, int fieldIndex) {
            this.ScheduleField = scheduleField;
            this.FieldIndex = fieldIndex;
        }

    }
}
