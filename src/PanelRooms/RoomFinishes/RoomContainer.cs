using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Linq;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class RoomContainer
    {
        Room Room;
        RoomModelData ModelData;
        List<RoomObject> RoomObjects;

        static RoomContainer()
        {
            LicenseManager.Validate(typeof(RoomContainer));
        }

        public Parameter ParameterCeiling
        {
            get
            {
                // Takes the first room parameter with that name. If the room has none, indexing
                // the empty list throws ArgumentOutOfRangeException.
                var parameter = this.Room.GetParameters(RoomFinishesCommandWPF.Instance.ParameterCeilingDescription)[0];
                return parameter;
            }

        }
        public Parameter ParameterWall
        {
            get
            {
                var parameter = this.Room.GetParameters(RoomFinishesCommandWPF.Instance.ParameterWallDescription)[0];
                return parameter;
            }
        }
        public Parameter ParameterFloor
        {
            get
            {
                var parameter = this.Room.GetParameters(RoomFinishesCommandWPF.Instance.ParameterFloorDescription)[0];
                return parameter;
            }
        }

        public RoomContainer(Room room)
        {
            this.InitializeProperties(room);
        }

        void InitializeProperties(Room room)
        {
            this.Room = room;
            this.ModelData = new RoomModelData(room);
            this.RoomObjects = new List<RoomObject>();
        }

        List<string> GetParameterValues(Item selectedItem, Type type)
        {
            List<string> result = null;
            // Exact type checks: any other Item type returns null, and the setters then write
            // nothing.
            if (selectedItem.GetType() == typeof(MaterialItem))
            {
                var materialItem = (MaterialItem)selectedItem;

                if (type == typeof(RoomWall))
                {
                    this.InitializeWalls();
                    result = GetMaterialValues(materialItem, type);
                }
                else
                {
                    result = GetMaterialValues(materialItem, type);
                }
            }
            else if (selectedItem.GetType() == typeof(ParameterItem))
            {
                var parameterItem = (ParameterItem)selectedItem;

                if (type == typeof(RoomWall))
                {
                    this.InitializeWalls();
                    result = GetParameterValues(parameterItem, type);
                }
                else
                {
                    result = GetParameterValues(parameterItem, type);
                }
            }
            return result;
        }

        List<string> GetMaterialValues(MaterialItem selectedItem, Type type)
        {
            List<string> result = null;

            // A room with no boundary segments has no grids, so nothing is written.
            if (this.ModelData.Grids == null || this.ModelData.Grids.Count == 0) return null;

            // The names of the materials the room's objects of the type show it.
            result = GetRoomObjects(type).SelectMany(roomObject => roomObject.GetMaterials()).Select(material => material.Name).ToList();

            return result;
        }

        List<string> GetParameterValues(ParameterItem selectedItem, Type type)
        {
            List<string> result = null;

            if (this.ModelData.Grids == null || this.ModelData.Grids.Count == 0) return null;

            // Objects without the parameter or a value add nothing.
            result = GetRoomObjects(type)
                .Select(roomObject => roomObject.GetParameter(selectedItem, selectedItem.BuiltInParameter))
                .Select(parameter => parameter?.AsString() ?? parameter?.AsValueString())
                .Where(value => !string.IsNullOrEmpty(value)).ToList();

            return result;
        }

        /// <summary>
        /// The room's objects of the type; floors and ceilings are found first, by rays from the
        /// grids down and up.
        /// </summary>
        List<RoomObject> GetRoomObjects(Type type)
        {
            if (type == typeof(RoomFloor)) this.InitializeFloors();
            else if (type == typeof(RoomCeiling)) this.InitializeCeilings();

            return this.RoomObjects.Where(roomObject => roomObject.GetType() == type).ToList();
        }

        /// <summary>
        /// One object per wall that bounds the room.
        /// </summary>
        public void InitializeWalls()
        {
            foreach (var segment in this.Room.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(loop => loop))
            {
                var wall = this.Room.Document.GetElement(segment.ElementId) as Wall;
                if (wall != null && this.RoomObjects.Contains(wall.Id) == null)
                    this.RoomObjects.Add(new RoomWall(wall));
            }
        }

        public void InitializeFloors()
        {
            var intersector = RoomFloor.GetIntersector();
            foreach (var package in this.ModelData.Grids.SelectMany(grid => grid.GetIntersectedReferences(intersector, XYZ.BasisZ.Negate())))
            {
                if (this.RoomObjects.Contains(package.Element.Id) == null)
                    this.RoomObjects.Add(new RoomFloor(this.Room, package));
            }
        }

        public void InitializeCeilings()
        {
            var intersector = RoomCeiling.GetIntersector();
            foreach (var package in this.ModelData.Grids.SelectMany(grid => grid.GetIntersectedReferences(intersector, XYZ.BasisZ)))
            {
                if (this.RoomObjects.Contains(package.Element.Id) == null)
                    this.RoomObjects.Add(new RoomCeiling(this.Room, package));
            }
        }

        /// <summary>
        /// A null list leaves the parameter unchanged; an empty list writes an empty string.
        /// </summary>
        public void SetWallValues(string separator, Item selectedItem)
        {
            var list = GetParameterValues(selectedItem, typeof(RoomWall));
            if (list != null)
            {
                // Parameter.Set needs an open transaction on the room's document. Unlike floors
                // and ceilings, wall values are joined with repeats kept.
                this.ParameterWall.Set(string.Join(separator, list));
            }
        }

        public void SetFloorValues(string separator, Item selectedItem)
        {
            var list = GetParameterValues(selectedItem, typeof(RoomFloor));
            if (list != null)
            {
                // Repeats are written once: values A, B, A joined with "; " become "A; B".
                var values = list.Distinct().ToList();
                this.ParameterFloor.Set(string.Join(separator, values));
            }
        }

        public void SetCeilingValues(string separator, Item selectedItem)
        {
            var list = GetParameterValues(selectedItem, typeof(RoomCeiling));
            if (list != null)
            {
                var values = list.Distinct().ToList();
                this.ParameterCeiling.Set(string.Join(separator, values));
            }
        }
    }
}
