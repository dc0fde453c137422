// Stand-in for Revit's API (faces, their regions and materials, host types, 3D views), written from this project's calls.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Face
    {
        /// <summary>Stand-in only: the face's extent in its own parameters.</summary>
        public BoundingBoxUV BoundingBox { get; set; } = new BoundingBoxUV(0, 0, 0, 0);
        public BoundingBoxUV GetBoundingBox() => BoundingBox;

        public double Area { get; set; }
        public ElementId MaterialElementId { get; set; } = ElementId.InvalidElementId;

        /// <summary>Stand-in only: the painted regions of the face.</summary>
        public List<Face> Regions { get; set; } = new List<Face>();
        public bool HasRegions => Regions.Count > 0;
        public IList<Face> GetRegions() => Regions.ToList();

        /// <summary>Stand-in only: the face's corner points.</summary>
        public List<XYZ> Vertices { get; set; } = new List<XYZ>();
        public Mesh Triangulate() => new Mesh(Vertices);
    }

    public partial class Mesh : GeometryObject
    {
        readonly List<XYZ> vertices;
        internal Mesh(IEnumerable<XYZ> vertices) { this.vertices = vertices.ToList(); }
        public IList<XYZ> Vertices => vertices.ToList();
    }

    public partial class CeilingType : HostObjAttributes { }

    public partial class RoofType : HostObjAttributes { }

    public partial class CompoundStructureLayer
    {
        /// <summary>The layer's index in its structure.</summary>
        public int LayerId { get; set; }
    }

    public partial class CompoundStructure
    {
        public ElementId GetMaterialId(int layerIdx) => layers[layerIdx].MaterialId;
    }

    public partial class Wall
    {
        public WallType WallType => Document?.GetElement(GetTypeId()) as WallType;

        /// <summary>Stand-in only: the wall's exterior side.</summary>
        public XYZ Orientation { get; set; } = XYZ.BasisY;
    }

    public partial class View
    {
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
        public bool CanBePrinted { get; set; } = true;
    }

    public partial class View3D
    {
        public bool IsPerspective { get; set; }

        public static View3D Create(Document document, ElementId viewFamilyTypeId) => CreateIsometric(document, viewFamilyTypeId);
    }

    public static partial class LabelUtils
    {
        /// <summary>The parameter's name without its prefix (ROOM_FINISH_WALL: FINISH_WALL).</summary>
        public static string GetLabelFor(BuiltInParameter parameter)
        {
            var name = parameter.ToString();
            return name.Substring(name.IndexOf('_') + 1);
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer() { }
    }

    public partial class XYZ
    {
        public static XYZ operator *(double d, XYZ a) => a * d;
    }
}
