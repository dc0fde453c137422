using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Autodesk.Revit.DB.ExtensibleStorage;


namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// Thin wrapper over one ViewSchedule; every property reads the live schedule, so values
    /// reflect the model at the moment of the call.
    /// </summary>
    public class ScheduleData
    {
        public ViewSchedule ViewSchedule;

        // Opciones de la exportación: filas para reimportar, columnas de identidad
        public bool ImportExpected;
        public bool ItemsIdentity;
        public bool RowsIdentity;

        public FilteredElementCollector Elements {
            get
            {
                // Builds a new collector on every access, so each enumeration queries the model
                // again.
                return new FilteredElementCollector(Document, ViewSchedule.Id);
            }
        }
        public ScheduleDefinition Definition {
            get
            {
                return ViewSchedule.Definition;
            }
        }
        public TableSectionData SectionData {
            get
            {
                return ViewSchedule.GetTableData().GetSectionData(SectionType.Body);
            }
        }
        public bool Itemized {
            get
            {
                return Definition.IsItemized;
            }
            set
            {
                Definition.IsItemized = value;
            }
        }
        public Document Document {
            get
            {
                return ViewSchedule.Document;
            }
        }
        public int RowsCount {
            get
            {
                // Inclusive row count; for example rows numbered 0 to 9 give 10.
                return SectionData.LastRowNumber - SectionData.FirstRowNumber + 1;
            }
        }
        public bool DefaultItemize;

        // Constructor de clase
        public ScheduleData(ViewSchedule viewSchedule)
        {
            this.ViewSchedule = viewSchedule;
        }

        // Función para añadir parámetros compartidos a un archivo
        public bool CreateParameters()
        {

            //Establece el tipo del parámetro (texto)
            ExternalDefinitionCreationOptions settings = new ExternalDefinitionCreationOptions(
                "C_off_" + ViewSchedule.Name + "_" + ViewSchedule.Id.ToString(),
                SpecTypeId.String.Text);
            settings.UserModifiable = true;

            // Recoge la definición del archivo de parámetros compartidos
            DefinitionFile definitionFile = Document.Application.OpenSharedParameterFile();
            ExternalDefinition externalDefinition = null;
            if (definitionFile != null)
            {
                // Reuses the group and the definition when they already exist so running this
                // again does not create duplicates.
                DefinitionGroup definitionGroup = definitionFile.Groups["Export Schedules"]
                    ?? definitionFile.Groups.Create("Export Schedules");
                externalDefinition = definitionGroup.Definitions[settings.Name] as ExternalDefinition
                    ?? definitionGroup.Definitions.Create(settings) as ExternalDefinition;
            }

            SharedParameterElement param;
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Create Circuit id");

                if (externalDefinition != null)
                {
                    // Vincula el parámetro compartido a la categoría de la tabla
                    CategorySet categories = Document.Application.Create.NewCategorySet();
                    categories.Insert(Category.GetCategory(Document, Definition.CategoryId));
                    Document.ParameterBindings.Insert(externalDefinition,
                        Document.Application.Create.NewInstanceBinding(categories));

                    // Lookup runs after the binding insert because the shared parameter element
                    // must exist before its id can be added as a field.
                    param = SharedParameterElement.Lookup(Document, externalDefinition.GUID);
                    //Añade el parámetro compartido como campo oculto de la tabla
                    ScheduleField sf = Definition.AddField(ScheduleFieldType.Instance, param.Id);
                    sf.IsHidden = true;
                }
                else
                {
                    TaskDialog.Show("Export Schedules", "Error: Schedule cannot having column added");
                    // Returning inside the using block disposes the transaction before Commit is
                    // reached, so nothing from it is kept.
                    return false;
                }

                t.Commit();
            }

            return true;
        }

        // Función para eliminar parámetros compartidos a un archivo
        public bool RemoveParameters()
        {
            string parameterName = "C_off_" + ViewSchedule.Name + "_" + ViewSchedule.Id.ToString();
            using (Transaction t = new Transaction(Document))
            {
                t.Start("Remove Circuit id");
                ScheduleField sf = ContainsField(parameterName);
                if (sf != null)
                {
                    //Elimina el campo del parámetro compartido de la tabla
                    Definition.RemoveField(sf.FieldId);
                }
                else
                {
                    TaskDialog.Show("Export Schedule", "Error: Schedule cannot having column removed");
                    return false;
                }
                t.Commit();
            }
            return true;
        }

        // Función para almacenar el valor de la propiedad ItemizedEveryInstances
        public void SetDefaultItemize()
        {
            try
            {
                // Title block revision schedules are skipped; for all others the original itemize
                // setting is recorded before itemizing is forced on.
                if (ViewSchedule.IsTitleblockRevisionSchedule == false)
                {
                    DefaultItemize = Definition.IsItemized;
                    if (DefaultItemize == false)
                    {
                        // Changes the definition, so the caller must have an open transaction when
                        // this runs.
                        Definition.IsItemized = true;
                    }
                }
            }
            catch
            {
                // If reading fails, the default is recorded as false.
                DefaultItemize = false;
            }
        }

        // Función para obtener un elemento
        public Element TryGetElement(int row)
        {
            Element element = null;
            try
            {
                // Consigue la lista de elementos de la tabla

                List<Element> list = Elements.ToList();

                // Calcula la posición en la lista: la primera fila del cuerpo con datos es el primer elemento
                row = row - (Definition.ShowHeaders ? 1 : 0);

                element = list[row];
            }
            catch
            {
                // No hay nada en la lista
            }

            return element;
        }

        public ScheduleField GetScheduleField(ScheduleFieldId idField)
        {
            return Definition.GetField(idField);
        }

        // Función para obtener el texto en una celda de la tabla
        public string GetCellText(int rowIndex, int columnIndex)
        {
            return ViewSchedule.GetCellText(SectionType.Body, rowIndex, columnIndex);
        }

        // Función utilizada para saber si la tabla contiene un parámetro predefinido
        public ScheduleField ContainsField(string fieldName)
        {

            // Returns the first field whose name matches, or null if none does; later fields with
            // the same name are never reached.
            for (int index = 0; index < Definition.GetFieldCount(); index++)
            {
                if (Definition.GetField(index).GetName() == fieldName || Definition.GetField(index).ColumnHeading == fieldName)
                {
                    return Definition.GetField(index);
                }
            }

            return null;
        }

        // Función para obtener el tipo de celda en una localización de la tabla
        public CellType GetCellType(int rowNumber, int cellNumber)
        {
            return SectionData.GetCellType(rowNumber, cellNumber);
        }

        // Función parar obtener el parámetro de la celda
        public ElementId GetCellParameter(int rowNumber, int cellNumber)
        {
            return SectionData.GetCellParamId(rowNumber, cellNumber);
        }

        // Obtiene los datos de una celda
        public CellData GetCellData(int row, int column)
        {
            return new CellData(this, row, column);
        }

        // Obtiene los datos de una fila
        public RowData GetRowData(int row)
        {
            // The argument is zero-based and is offset by FirstRowNumber, so row 0 is always the
            // first body row.
            return new RowData(this, SectionData.FirstRowNumber + row);
        }
    }
}
