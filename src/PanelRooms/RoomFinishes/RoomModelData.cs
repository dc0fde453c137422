using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class RoomModelData
    {
        Room Room;
        public List<GridQuadrant> Grids;

        static RoomModelData()
        {
            LicenseManager.Validate(typeof(RoomModelData));
        }

        public RoomModelData(Room room)
        {
            this.InitializeProperties(room);
        }

        void InitializeProperties(Room room)
        {
            this.Room = room;
            this.InitializeBoundarySegmentGrids();
        }

        /// <summary>
        /// One quadrant per segment across every boundary loop the room reports, so inner loops get
        /// quadrants too.
        /// </summary>
        void InitializeBoundarySegmentGrids()
        {
            // Replaced on each call; a room that returns no segments leaves the list empty.
            this.Grids = new List<GridQuadrant>();
            // Default options measure the boundary at the finish face of the bounding elements.
            var boundaries = this.Room.GetBoundarySegments(new SpatialElementBoundaryOptions());

            foreach (var boundary in boundaries)
            {
                foreach (var segment in boundary)
                {
                    var grid = new GridQuadrant(Room, segment);
                    this.Grids.Add(grid);
                }
            }
        }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class ReferencePackage
    {
        Reference Reference;

        public Element Element { get { return Service.Document.GetElement(Reference.ElementId); } }
        public Face Face { get { return Reference.GetFace(); } }
        /// <summary>
        /// Stays 0 unless the two-argument constructor is used.
        /// </summary>
        public double SegmentLength { get; set; }

        static ReferencePackage()
        {
            LicenseManager.Validate(typeof(ReferencePackage));
        }

        public ReferencePackage(Reference reference)
        {
            this.Reference = reference;
        }

        /// <summary>
        /// The single-argument constructor runs first, then the length is stored.
        /// </summary>
        public ReferencePackage(Reference reference, double segmentLength) : this(reference)
        {
            this.SegmentLength = segmentLength;
        }

        /// <summary>
        /// Equal when both references point at the same element.
        /// </summary>
        public bool IsEqual(Reference reference)
        {
            return Reference.ElementId.Equals(reference.ElementId);
        }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class RoomObject
    {
        protected Room Room;
        protected HostObject HostObject;
        protected CompoundStructure CompoundStructure;
        protected List<FaceContainer> InToRoomFaces = new List<FaceContainer>();

        public Element Element { get { return HostObject; } }

        /// <summary>
        /// This is the id of the host's type element, not of the host instance.
        /// </summary>
        public ElementId ElementId { get { return HostObject.GetTypeId(); } }

        static RoomObject()
        {
            LicenseManager.Validate(typeof(RoomObject));
        }

        public RoomObject(Room room)
        {
            this.InitializeProperties(room);
        }

        /// <summary>
        /// A host known without a ray, such as a wall that bounds the room.
        /// </summary>
        public RoomObject(Element element)
        {
            this.HostObject = (HostObject)element;
            this.GetCompoundStructure();
        }

        void InitializeProperties(Room room)
        {
            this.Room = room;
            this.GetCompoundStructure();
        }

        /// <summary>
        /// Returns null when the type lacks the parameter or it is read-only, so callers only ever
        /// get a writable parameter.
        /// </summary>
        Parameter GetParameter(BuiltInParameter builtInParameter)
        {
            var typeId = HostObject.GetTypeId();
            var type = HostObject.Document.GetElement(typeId);
            var parameter = type.get_Parameter(builtInParameter);
            if (parameter == null) return null;
            if (parameter.IsReadOnly) return null;
            return parameter;
        }

        /// <summary>
        /// The face's own UV box serves as the outer box.
        /// </summary>
        protected void InitializeFace(Face face, double segmentLength)
        {
            var uvBox = face.GetBoundingBox();
            InitializeFace(face, uvBox);
        }

        protected void InitializeFace(Face face, BoundingBoxUV roomUVBox)
        {
            var analyzer = new UVIntersectionAnalyzer(roomUVBox);
            // Only a face wholly inside is added; every other result skips it.
            bool isInside = analyzer.IsInside(face.GetBoundingBox()) == Inside.Whole;

            if (isInside)
            {
                this.AddFace(face);
            }
        }

        /// <summary>
        /// The layers of the host's type; none while the host is unknown or its type has no layers.
        /// </summary>
        protected void GetCompoundStructure()
        {
            if (HostObject?.Document.GetElement(HostObject.GetTypeId()) is HostObjAttributes type && type.GetCompoundStructure() != null)
                this.CompoundStructure = new CompoundStructure(type);
        }

        protected virtual Parameter GetTypeParameter(BuiltInParameter builtInParameter)
        {
            var typeId = HostObject.GetTypeId();
            var type = HostObject.Document.GetElement(typeId);
            var parameter = type.get_Parameter(builtInParameter);
            return parameter;
        }

        /// <summary>
        /// A family parameter is the first one on the instance with the item's description, and a
        /// missing name throws. Otherwise the type's built-in parameter is returned, which may be
        /// null.
        /// </summary>
        public Parameter GetParameter(ParameterItem item, BuiltInParameter builtInParameter)
        {
            if (item.IsFamilyParameter)
                return HostObject.GetParameters(item.Description)[0];
            else
                return GetTypeParameter(builtInParameter);
        }

        /// <summary>
        /// The materials of the faces turned to the room; without any, the material of the type's
        /// inner layer.
        /// </summary>
        public virtual List<Material> GetMaterials()
        {
            var materials = InToRoomFaces.SelectMany(face => face.GetMaterials()).Where(material => material != null).ToList();
            if (materials.Count == 0 && CompoundStructure != null
                && HostObject.Document.GetElement(CompoundStructure.GetFinishMaterial(ElementId.InvalidElementId)) is Material material)
                materials.Add(material);
            return materials;
        }

        public void AddFace(Face face)
        {
            // Faces added without a length carry a segment length of 0.
            this.AddFace(face, 0);
        }

        public void AddFace(Face face, double segmentLength)
        {
            var ftc = new FaceContainer(face, segmentLength);
            this.InToRoomFaces.Add(ftc);
        }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class RoomCeiling : RoomObject
    {
        static RoomCeiling()
        {
            LicenseManager.Validate(typeof(RoomCeiling));
        }

        public RoomCeiling(Room room, ReferencePackage package) : base(room)
        {
            this.InitializeProperties(package);
        }

        void InitializeProperties(ReferencePackage package)
        {
            // The explicit cast throws if the hit element is not a HostObject.
            this.HostObject = (HostObject)package.Element;
            this.GetCompoundStructure();
            this.InitializeFace(package.Face, package.SegmentLength);
        }

        /// <summary>
        /// Ceiling faces only. ReferenceIntersector needs a 3D view, and elements hidden in that
        /// view are not found.
        /// </summary>
        public static ReferenceIntersector GetIntersector()
        {
            var view3D = ModelFunctions.GetView3D(RoomFinishesCommandWPF.Instance.Document);
            var catFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>() { BuiltInCategory.OST_Ceilings });
            return new ReferenceIntersector(catFilter, FindReferenceTarget.Face, view3D);
        }

        protected override Parameter GetTypeParameter(BuiltInParameter builtInParameter)
        {
            var typeId = HostObject.GetTypeId();
            var type = HostObject.Document.GetElement(typeId);
            var parameter = type.get_Parameter(builtInParameter);
            return parameter;
        }
    }

    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class RoomFloor : RoomObject
    {
        static RoomFloor()
        {
            LicenseManager.Validate(typeof(RoomFloor));
        }

        public RoomFloor(Room room, ReferencePackage package) : base(room)
        {
            this.InitializeProperties(package);
        }

        void InitializeProperties(ReferencePackage package)
        {
            this.HostObject = (HostObject)package.Element;
            this.GetCompoundStructure();
            this.InitializeFace(package.Face, package.SegmentLength);
        }

        /// <summary>
        /// Floor faces only, found through the same 3D view as ceilings.
        /// </summary>
        public static ReferenceIntersector GetIntersector()
        {
            var view3D = ModelFunctions.GetView3D(RoomFinishesCommandWPF.Instance.Document);
            var catFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>() { BuiltInCategory.OST_Floors });
            return new ReferenceIntersector(catFilter, FindReferenceTarget.Face, view3D);
        }

        protected override Parameter GetTypeParameter(BuiltInParameter builtInParameter)
        {
            var typeId = HostObject.GetTypeId();
            var type = HostObject.Document.GetElement(typeId);
            var parameter = type.get_Parameter(builtInParameter);
            return parameter;
        }
    }
}
