using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using RevitTools.Common;

namespace RevitTools.PanelRooms.RoomHeight
{



    /// <summary>
    /// View model for the room height form; offers room number parameters and builds the list of
    /// rooms to process.
    /// </summary>
    public class VM_RoomHeight : DataContext
    {
        public MemoryCube Memory { get; set; }
        public ObservableCollection<Definition> Parameters { get; set; }
        public List<Element> SelectedElements;
        public bool IsConfirmButtonEnabled { get; set; }



        public VM_RoomHeight(MemoryCube memory)
        {
            InitializeProperties(memory);
        }

        /// <summary>
        /// GetParameters must run before Memory.Parameters is set, because that assignment copies
        /// the Parameters reference built here.
        /// </summary>
        private void InitializeProperties(MemoryCube memory)
        {
            GetParameters();
            Memory = memory;
            Memory.Parameters = Parameters;
            GetSelectedElements();
        }

        private void GetSelectedElements()
        {
            SelectedElements = new List<Element>();
        }

        /// <summary>
        /// Lists only parameters a user may pick: bound per instance to Rooms, typed Number,
        /// grouped under geometry, and not built in.
        /// </summary>
        private void GetParameters()
        {
            Parameters = new ObservableCollection<Definition>();

            BindingMap bindingMap = Service.Document.ParameterBindings;
            DefinitionBindingMapIterator iterator = bindingMap.ForwardIterator();

            while (iterator.MoveNext())
            {
                Definition definition = iterator.Key;

                // Type bindings give null here through "as", so they are skipped rather than
                // throwing.
                CategorySet catSet = (iterator.Current as InstanceBinding)?.Categories;

                if (
                    catSet != null
                    &&
                    catSet.Contains(Service.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms))
                    &&
                    definition.ParameterType == ParameterType.Number
                    &&
                    definition.ParameterGroup.ToString() == "PG_GEOMETRY"
                    &&
                    (definition as InternalDefinition)?.BuiltInParameter == BuiltInParameter.INVALID
                    ) Parameters.Add(definition);
            }
        }


        /// <summary>
        /// Event handler form; unlike the public overload it raises the change notice so a bound
        /// button refreshes.
        /// </summary>
        private void CheckConfirmButton(object sender, EventArgs e)
        {
            IsConfirmButtonEnabled = CheckParameters();
            OnPropertyChanged("IsConfirmButtonEnabled");
        }


        private bool CheckParameters()
        {
            if (
            Memory.GetParameter(Memory.Parameters)== null) return false;
            return true;
        }

        /// <summary>
        /// Opens its own transaction, so no other transaction may be open on the document when it
        /// is called.
        /// </summary>
        private void CreateParameter(string parameterName)
        {
            using (Transaction tr = new Transaction(Service.Document, "Create new parameter"))
            {
                tr.Start();

                DefinitionFile file = Service.UIDocument.Application.Application.OpenSharedParameterFile();

                DefinitionGroup group = file.Groups.get_Item(Properties.Settings.Default.ParametersGroupName);
                ExternalDefinition definition = group.Definitions.get_Item(parameterName) as ExternalDefinition;

                CategorySet catSet = Service.UIDocument.Application.Application.Create.NewCategorySet();

                Category roomCat = Service.UIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms);
                catSet.Insert(roomCat);


                // Создаём привязку к инстансу
                InstanceBinding instanceBinding = Service.UIDocument.Application.Application.Create.NewInstanceBinding(catSet);

                // Используем Insert, чтобы за одну транзакцию добавлять параметры для каждой из категорий
                Service.Document.ParameterBindings.Insert(definition, instanceBinding);

            tr.Commit();
            }
        }

        /// <summary>
        /// Sets the flag without raising OnPropertyChanged; a bound control sees the value only
        /// after the next notification.
        /// </summary>
        public void CheckConfirmButton()
        {
            IsConfirmButtonEnabled = CheckParameters();
        }


        public string GetParameterName()
        {
            return ((ComboBoxItem)Memory.Parameters).Name;
        }

        public string GetSeparator()
        {
            // First throws when no separator is selected, so one must always be marked.
            return ((WrapPanelItem)Memory.Separators.First(_ => _.IsSelected == true)).Name;
        }

        public List<Element> GetElements()
        {
            // Returns the SelectedElements list itself, not a copy.
            if (Memory.Rooms == RoomContainerType.OnlySelectedRooms) return SelectedElements;

            // With AllRoomsInView the collector is limited to the active view; any other choice
            // searches the whole document.
            FilteredElementCollector collector = Memory.Rooms == RoomContainerType.AllRoomsInView
                ? new FilteredElementCollector(Service.Document, Service.Document.ActiveView.Id)
                : new FilteredElementCollector(Service.Document);

            return collector.OfCategory(BuiltInCategory.OST_Rooms).WhereElementIsNotElementType().ToList();
        }
    }
}
