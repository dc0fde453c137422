using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Same four points as WallData, without wall id, order or center.
    /// </summary>
    public class FamilyData 
    {
        public XYZ StartPoint { get; set; }
        public XYZ SideStartPoint { get; set; }
        public XYZ SideEndPoint { get; set; }
        public XYZ EndPoint { get; set; }
    }

    public class WallData
    {
        public XYZ Center //Střed stěny s rohovým bodem
        {
            get;
            set;
        }

        public bool isArc { get; set; }  // Jestli je strana místnosti složená z více linií
        public int Poradi { get; set; }  // Pořadí linie místnosti 


        public XYZ StartPoint
        {
            get;
            set;
        }

        public XYZ SideStartPoint
        {
            get;
            set;
        }

        public XYZ SideEndPoint
        {
            get;
            set;
        }

        public XYZ EndPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Only the id is kept; get the wall back through the Document when needed.
        /// </summary>
        public ElementId WallId { get; set; }

        /// <summary>
        /// Held apart from StartPoint and EndPoint, so both versions of the wall line stay
        /// available.
        /// </summary>
        public XYZ WallLineStartPointCheck { get; set; }
        public XYZ WallLineEndPointCheck { get; set; }
    }

    public class IDWallCheck
    {
        public int Count { get; set; } // Kontroluje kolikrát se operuje s jednou linií místnosti
        public ElementId ID { get; set; }  // ID stěny
        public bool Flip { get; set; }  // Informace jestli stěna je otočena
        public int Poradi { get; set; }  // Pořadí linie místnosti 

    }
}
