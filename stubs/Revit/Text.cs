// Stand-in for Revit's API (text notes, moving annotations, picks with a filter), written from this project's calls.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.DB
{
    public partial class TextNote : TextElement
    {
        internal override void MoveBy(XYZ translation)
        {
            Coord = Coord + translation;
            if (BoundingBox != null)
                BoundingBox = new BoundingBoxXYZ { Min = BoundingBox.Min + translation, Max = BoundingBox.Max + translation };
        }
    }

    public partial class IndependentTag
    {
        internal override void MoveBy(XYZ translation)
        {
            TagHeadPosition = TagHeadPosition + translation;
            if (BoundingBox != null)
                BoundingBox = new BoundingBoxXYZ { Min = BoundingBox.Min + translation, Max = BoundingBox.Max + translation };
        }
    }

    public partial class View
    {
        public XYZ RightDirection { get; set; } = XYZ.BasisX;
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
    }

    public partial class Document
    {
        public Element GetElement(Reference reference) => GetElement(reference.ElementId);
    }

    public partial class Group
    {
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
    }

}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public partial class Selection
    {
        /// <summary>The pick the test set; the stand-in does not ask the filter.</summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) => PickObject(objectType);
    }
}

namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }

    public partial class Material : Element { }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    /// <summary>The layers of a wall, floor, roof or ceiling type, outside first.</summary>
    public partial class CompoundStructure
    {
        readonly List<CompoundStructureLayer> layers;
        public CompoundStructure(IList<CompoundStructureLayer> layers) { this.layers = layers.ToList(); }
        public IList<CompoundStructureLayer> GetLayers() => layers.ToList();
        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers) => new CompoundStructure(layers);
    }

    public partial class HostObjAttributes : ElementType
    {
        CompoundStructure structure;
        public CompoundStructure GetCompoundStructure() => structure;
        public void SetCompoundStructure(CompoundStructure compoundStructure) { Document?.CheckModifiable(); structure = compoundStructure; }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>Groups the elements: the group takes the first one's view, they take its id.</summary>
        public Group NewGroup(ICollection<ElementId> elementIds)
        {
            var members = elementIds.Select(document.GetElement).ToList();
            var group = document.AddElement(new Group { OwnerViewId = (members.FirstOrDefault() as DetailCurve)?.OwnerViewId ?? ElementId.InvalidElementId });
            foreach (var member in members)
                member.GroupId = group.Id;
            return group;
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class FieldBuilder
    {
        /// <summary>
        /// The spec is ignored here; Revit gives the field that data type.
        /// </summary>
        public FieldBuilder SetSpec(ForgeTypeId spec) => this;
    }

    public partial class Entity
    {
        /// <summary>
        /// The unit is dropped here, unlike Revit, which converts the value from that unit to
        /// internal units.
        /// </summary>
        public void Set<T>(string fieldName, T value, ForgeTypeId unitTypeId) => Set(fieldName, value);
    }
}
