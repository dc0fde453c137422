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
            // Without a room parameter to offer, the default one is bound from the shared
            // parameter file.
            if (Parameters.Count == 0)
            {
                CreateParameter(Localization.DefaultParameterName);
                GetParameters();
                if (Parameters.Count == 0) Autodesk.Revit.UI.TaskDialog.Show(Localization.ErrorDialogTitle, Localization.ErrorDialogMessage);
            }
            Memory = memory;
            Memory.Parameters = Parameters;
            GetSelectedElements();
        }

        private void GetSelectedElements()
        {
            SelectedElements = Service.UIDocument.Selection.GetElementIds().Select(id => Service.Document.GetElement(id)).OfType<Room>().Cast<Element>().ToList();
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

                DefinitionGroup group = file?.Groups.get_Item(Properties.Settings.Default.ParametersGroupName);
                ExternalDefinition definition = group?.Definitions.get_Item(parameterName) as ExternalDefinition;
                // Without the shared parameter there is nothing to bind; the caller tells the user.
                if (definition == null) return;

                CategorySet catSet = Service.UIDocument.Application.Application.Create.NewCategorySet();

                Category roomCat = Service.UIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms);
                catSet.Insert(roomCat);


                // Создаём привязку к инстансу
                InstanceBinding instanceBinding = Service.UIDocument.Application.Application.Create.NewInstanceBinding(catSet);

                // Используем Insert, чтобы за одну транзакцию добавлять параметры для каждой из категорий
                // Under geometry, where GetParameters looks for it.
                Service.Document.ParameterBindings.Insert(definition, instanceBinding, BuiltInParameterGroup.PG_GEOMETRY);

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
            return Memory.GetParameter(Memory.Parameters).Name;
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

        /// <summary>
        /// The heights of a placed room, lowest first: from its base up to the nearest floor, roof
        /// or (unless they are ignored) ceiling above, seen in the room height view, measured at
        /// the room's point and at its boundary's corners (pulled a hundredth toward the point so
        /// as to lie inside). Heights that differ by less than a millimetre count once.
        /// </summary>
        public List<double> GetHeights(Room room)
        {
            XYZ point = (room.Location as LocationPoint).Point;
            // Rays start a little above the base, so the room's own floor is not hit.
            double start = (Service.Document.GetElement(room.LevelId) as Level).Elevation + room.BaseOffset + 0.01;
            List<BuiltInCategory> categories = new List<BuiltInCategory> { BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs };
            if (!Memory.IgnoreCeilings) categories.Add(BuiltInCategory.OST_Ceilings);
            ReferenceIntersector intersector = new ReferenceIntersector(new ElementMulticategoryFilter(categories), FindReferenceTarget.Face, Service.View3D.View3D);

            List<XYZ> points = new List<XYZ> { point };
            foreach (IList<BoundarySegment> loop in room.GetBoundarySegments(new SpatialElementBoundaryOptions()).Take(1))
                points.AddRange(loop.Select(segment => segment.GetCurve().GetEndPoint(0)).Select(corner => corner + (point - corner) * 0.01));

            List<double> heights = new List<double>();
            foreach (XYZ at in points)
            {
                ReferenceWithContext hit = intersector.FindNearest(new XYZ(at.X, at.Y, start), XYZ.BasisZ);
                if (hit != null && !heights.Any(h => Math.Abs(h - (hit.Proximity + 0.01)) < 0.00328)) heights.Add(hit.Proximity + 0.01);
            }
            return heights.OrderBy(h => h).ToList();
        }

        /// <summary>
        /// Writes each room's heights into the chosen parameter in one transaction: a number
        /// parameter gets the lowest height, a text parameter all of them in metres, joined by the
        /// separator. Unplaced rooms and rooms with nothing above are left as they are.
        /// </summary>
        public void SetHeights()
        {
            string parameterName = GetParameterName();
            using (Transaction tr = new Transaction(Service.Document, Localization.ToolTitle))
            {
                tr.Start();
                foreach (Room room in GetElements().OfType<Room>().Where(r => r.Location is LocationPoint))
                {
                    List<double> heights = GetHeights(room);
                    Parameter parameter = room.LookupParameter(parameterName);
                    if (heights.Count == 0 || parameter == null) continue;
                    if (parameter.StorageType == StorageType.String)
                        parameter.Set(string.Join(GetSeparator(), heights.Select(h => Math.Round(UnitUtils.ConvertFromInternalUnits(h, UnitTypeId.Meters), 3))));
                    else
                        parameter.Set(heights[0]);
                }
                tr.Commit();
            }
        }
    }
}
