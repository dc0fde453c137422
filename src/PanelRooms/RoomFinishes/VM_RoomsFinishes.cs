using Ixsato;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// View model behind the room finishes dialog. Each property is read and written through the
    /// DataContext Get/Set helpers.
    /// </summary>
    public class VM_RoomsFinishes : DataContext
    {
        // Properties
        public List<Element> SelectedElements;
        private MemoryCube Memory;

        // Booleans

        public bool AllRoomsInDocumentChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool AllRoomsInViewChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool OnlySelectedRoomsChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool WallsChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool FloorsChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CeilingsChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        // Parameter

        public bool ParameterChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsParametersEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public List<Item> Parameters
        {
            get { return Get<List<Item>>(); }
            set { Set(value); }
        }

        public Item SelectedParameter
        {
            get { return Get<Item>(); }
            set { Set(value); }
        }

        // Material

        public bool MaterialChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsMaterialParametersEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public List<Item> MaterialParameters
        {
            get { return Get<List<Item>>(); }
            set { Set(value); }
        }

        public Item SelectedMaterialParameter
        {
            get { return Get<Item>(); }
            set { Set(value); }
        }

        public string Separator
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public bool IsSelectButtonEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsConfirmButtonEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        // Constructor

        public VM_RoomsFinishes(MemoryCube memory)
        {
            // Initialize properties of the object
            InitializeProperties(memory);

            // Get selected elements
            GetSelectedElements();

            // Get parameters
            GetParameters();

            // Get material parameters
            GetMaterialParameters();
        }

        // Methods

        private void InitializeProperties(MemoryCube memory)
        {
            Memory = memory;

            Parameters = new List<Item>();
            // Only string-stored parameters are offered. Ordering by the StartsWith flag puts
            // names without the "Ixsato" prefix first, because false sorts before true, then
            // sorts each group by name.
            Parameters.AddRange(memory.ParameterItems.Where(p => p.Type == StorageType.String).OrderBy(p => p.Name.StartsWith("Ixsato")).ThenBy(p => p.Name));

            // ToList makes a separate list, so the placeholder added next appears only among the
            // material parameters and not in Parameters.
            MaterialParameters = Parameters.ToList();
            // StorageType.None marks this entry as a placeholder rather than a real parameter.
            MaterialParameters.Add(new Item() { Name = "エラー：材料は選択されていません", Type = StorageType.None });

            // Descending on the flag puts "Ixsato" names first among the prefixed ones. The
            // result is null when no name has the prefix.
            SelectedParameter = memory.ParameterItems.Where(p => p.Name.StartsWith("部屋")).OrderByDescending(p => p.Name.StartsWith("Ixsato")).FirstOrDefault();
            SelectedMaterialParameter = memory.MaterialParameterItems.FirstOrDefault();
        }

        private void GetSelectedElements()
        {
            // Initialize list of selected elements
            SelectedElements = new List<Element>();

            // Get selected elements
            var selection = Memory.ActiveUIDocument.Selection;

            // If any elements are selected
            if (selection != null)
            {
                // Loop through all elements
                foreach (var elementId in selection.GetElementIds())
                {
                    // Elements are kept without a category check, so when only the selection is
                    // used, GetElements can return non-room elements.
                    var element = Memory.ActiveDocument.GetElement(elementId);
                    SelectedElements.Add(element);
                }
            }
        }

        private void GetParameters()
        {
            // Get common parameters of the selected elements
            var result = DocumentTools.GetCommonParameters(SelectedElements.ToList(), Memory);

            if(result.Any())
            {
                Parameters = result;
                // Preselects the parameter remembered from an earlier run. ParameterChecked is set
                // only if that parameter is still among the common parameters.
                SelectedParameter = Parameters.Where(p => p.ParameterName == Memory.Get(SettingInt.Parameter1)).FirstOrDefault();
                ParameterChecked = SelectedParameter != null;

                // result and Parameters are the same list object, so the error entries added below
                // land in the list bound to the parameter box.
                Item materialParameter = result.Where(p => p.ParameterName == Memory.Get(SettingInt.Parameter2)).FirstOrDefault();

                if (materialParameter == null)
                {
                    Parameters.Add(new Item() { Name = "Error: Value is missing parameter type", Type = StorageType.None });
                    MaterialChecked = false;
                }
                else if (materialParameter != null && materialParameter.StorageType != StorageType.ElementId)
                {
                    Parameters.Add(new Item() { Name = "Error: Material parameter type is not 'Material'", Type = StorageType.None });
                    MaterialChecked = false;
                }
                else
                {
                    SelectedMaterialParameter = materialParameter;
                    MaterialChecked = true;
                }
            }
            else
            {
                Parameters = new List<Item>()
                {
                            new Item() { Name = "Error: No common parameters" }, 
                };

                ParameterChecked = false;
            }


            // The separator is loaded from settings on both paths.
            Separator = Memory.Get(SettingString.Separator);
        }

        /// <summary>
        /// Offers the element id parameters as materials when there are any; else the list keeps
        /// its placeholder.
        /// </summary>
        private void GetMaterialParameters()
        {
            if (Memory.MaterialParameterItems.Any())
                MaterialParameters = Memory.MaterialParameterItems.ToList();
        }

        /// <summary>
        /// The scope flags are tested in this order and the first one set wins. If none is set, the
        /// list is empty.
        /// </summary>
        public List<Element> GetElements()
        {
            List<Element> elements = new List<Element>();

            // Get all rooms
            if (AllRoomsInDocumentChecked)       
                elements.AddRange(DocumentTools.GetElementsOfTypeInDocument(Memory.ActiveDocument, typeof(Element), BuiltInCategory.OST_Rooms));

            // Get all rooms in current view
            else if(AllRoomsInViewChecked)
                elements.AddRange(DocumentTools.GetElementsInView(Memory.ActiveDocument.ActiveView, BuiltInCategory.OST_Rooms));

            // Get selected rooms
            else if (OnlySelectedRoomsChecked)
                elements.AddRange(SelectedElements);

            return elements;
        }

        public Item GetSelectedParameter()
        {
            return SelectedParameter;
        }

        /// <summary>
        /// Stores both current selections in Memory and returns that same instance.
        /// </summary>
        public MemoryCube GetSelectedValues()
        {
            Memory.SetValue(SelectedParameter, MemorySettings.Parameter1);
            Memory.SetValue(SelectedMaterialParameter, MemorySettings.Parameter2);

            return Memory;
        }

        /// <summary>
        /// Lets the user pick an element and one of its text parameters, which is added to the
        /// parameters once and selected.
        /// </summary>
        public void SelectFromView()
        {
            var element = DocumentTools.pSelectElement(Memory.ActiveUIDocument);
            if (element == null)
                return;

            var item = DocumentTools.pSelectParameter(Memory.Debug, PanelRoomsEnums.ParameterSelectItemName, element.Parameters).Data;
            if (item == null || item.StorageType != StorageType.String)
                return;

            if (!Parameters.Any(p => p.ParameterName == item.ParameterName))
                Parameters = Parameters.Where(p => p.Type != StorageType.None).Concat(new[] { item }).ToList();
            SelectedParameter = Parameters.First(p => p.ParameterName == item.ParameterName);
            ParameterChecked = true;
        }

        /// <summary>
        /// Writes the checked finishes of the chosen rooms: the material names when materials are
        /// checked, else the values of the chosen parameter.
        /// </summary>
        public void Confirm()
        {
            var memory = GetSelectedValues();
            memory.WallsChecked = WallsChecked;
            memory.FloorsChecked = FloorsChecked;
            memory.CeilingsChecked = CeilingsChecked;
            memory.SeparatorValue = Separator;
            memory.Set(SettingString.Separator, Separator);
            memory.Source = MaterialChecked ? Source.Material : Source.Parameter;
            memory.SelectedItem = memory.Source == Source.Material
                ? new MaterialItem(SelectedMaterialParameter?.Description, SelectedMaterialParameter?.BuiltInParameter ?? BuiltInParameter.INVALID)
                : SelectedParameter;

            DataCube.Rooms = RoomContainerTools.CreateContainers(memory, GetElements());
            RoomContainerTools.SetValues(memory, DataCube.Rooms);
        }
    }
}
