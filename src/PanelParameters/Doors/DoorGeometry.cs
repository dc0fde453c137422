/*
 * Classifies a door from its swing arc: the longest arc of the door's geometry in the active view
 * gives a radius that sets the door type, and for single doors the side of the door's location on
 * which the arc's centre lies, measured along the facing, sets the swing. The constructor runs its
 * three steps in a fixed order, because the swing step reads both the arc and the facing set by
 * the two steps before it.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;


namespace RevitTools.PanelParameters.Doors
{
    public class DoorGeometry
    {
        private DataPackage Data;

        private ArcContainer Arc;

        private XYZ DoorFacing;

        public DoorType  DoorType;

        public DoorSwing DoorSwing;

        public DoorGeometry(DataPackage data)
        {
            Data = data;

            InitializeProperties();
        }

        private void InitializeProperties()
        {
            GetArc();
            GetDoorFacing();
            GetDoorSwing();
        }

        private void GetArc()
        {
            List<Arc> arcs = Data.Door.GetArcs(Data.ActiveView);

            System.Diagnostics.Trace.WriteLine(arcs?.Count.ToString(), Updater.Name);

            Arc arc = Data.Door.GetArcs(Data.ActiveView).GetLongest();

            Arc = new ArcContainer(arc);
        }

        private void GetDoorFacing()
        {
            // An unflipped door faces against HandOrientation and a hand-flipped one along it, so
            // two doors with equal orientation but different flip face opposite ways.
            DoorFacing = Data.Door.HandFlipped
                        ? Data.Door.HandOrientation
                        : Data.Door.HandOrientation.Negate();
        }

        private void GetDoorSwing()
        {
            // Radius bands are in Revit internal units (feet): a radius of 1.2 gives Single, 2.5
            // gives Double, and 1.8 or 3.0 gives Unknown.
            if (Arc.Radius < 1.5)
                DoorType = DoorType.Single;
            else if (Arc.Radius >= 2.4 && Arc.Radius < 2.6)
                DoorType = DoorType.Double;
            else
                DoorType = DoorType.Unknown;

            // Only Single doors get a side, from where the hinge (the arc's centre) lies against the
            // facing; every other type keeps DoorSwing.Unknown.
            DoorSwing = DoorType == DoorType.Single
                        ? (Arc.Center - Data.Door.GetLocationPoint()).DotProduct(DoorFacing) > 0
                              ? DoorSwing.RightSide
                              : DoorSwing.LeftSide
                        : DoorSwing.Unknown;
        }
    }
}
