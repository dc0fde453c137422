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

            return result;
        }

        List<string> GetParameterValues(ParameterItem selectedItem, Type type)
        {
            List<string> result = null;

            if (this.ModelData.Grids == null || this.ModelData.Grids.Count == 0) return null;

            return result;
        }

        public void InitializeWalls()
        {
        }

        public void InitializeFloors()
        {
        }

        public void InitializeCeilings()
        {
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
