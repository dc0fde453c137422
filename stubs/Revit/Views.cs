// Stand-in for Revit's API (views, levels, sketch planes, graphic overrides), written from this project's calls.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum ViewType
    {
        Undefined, FloorPlan, EngineeringPlan, AreaPlan, CeilingPlan, Elevation, Section, Detail,
        ThreeD, Schedule, DraftingView, DrawingSheet, Legend, Report, ProjectBrowser, SystemBrowser,
        CostReport, LoadsReport, PresureLossReport, ColumnSchedule, PanelSchedule, Walkthrough, Rendering, Internal
    }

    public enum ViewFamily
    {
        Invalid, Schedule, StructuralPlan, FloorPlan, Drafting, Section, ThreeDimensional, Elevation,
        CeilingPlan, AreaPlan, Legend, Sheet, Detail
    }

    public partial class View : Element
    {
        readonly HashSet<ElementId> hidden = new HashSet<ElementId>();
        readonly Dictionary<ElementId, OverrideGraphicSettings> overrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        BoundingBoxXYZ cropBox = new BoundingBoxXYZ();
        bool cropBoxActive;
        SketchPlane sketchPlane;

        public ViewType ViewType { get; set; }
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
        public XYZ Origin { get; set; } = XYZ.Zero;
        public Level GenLevel { get; set; }
        public bool IsActiveWorkPlaneShown { get; private set; }

        public BoundingBoxXYZ CropBox
        {
            get => cropBox;
            set { Document?.CheckModifiable(); cropBox = value; }
        }

        public bool CropBoxActive
        {
            get => cropBoxActive;
            set { Document?.CheckModifiable(); cropBoxActive = value; }
        }

        public SketchPlane SketchPlane
        {
            get => sketchPlane;
            set { Document?.CheckModifiable(); sketchPlane = value; }
        }

        public void ShowActiveWorkPlane() => IsActiveWorkPlaneShown = true;

        public void HideElements(ICollection<ElementId> ids)
        {
            Document.CheckModifiable();
            foreach (var id in ids) hidden.Add(id);
        }

        public void UnhideElements(ICollection<ElementId> ids)
        {
            Document.CheckModifiable();
            if (ids.Count == 0)
                throw new Exceptions.ArgumentException("The collection of element ids is empty.");
            foreach (var id in ids) hidden.Remove(id);
        }

        internal bool IsHidden(ElementId id) => hidden.Contains(id);

        public OverrideGraphicSettings GetElementOverrides(ElementId id) =>
            overrides.TryGetValue(id, out var settings) ? settings : new OverrideGraphicSettings();

        public void SetElementOverrides(ElementId id, OverrideGraphicSettings settings)
        {
            Document.CheckModifiable();
            overrides[id] = settings;
        }
    }

    public partial class ViewPlan : View
    {
        PlanViewRange viewRange = new PlanViewRange();
        public PlanViewRange GetViewRange() => viewRange;
        /// <summary>
        /// There is no transaction check here, unlike Revit, where changing the view range outside
        /// a transaction throws.
        /// </summary>
        public void SetViewRange(PlanViewRange range) => viewRange = range;
    }

    public partial class ViewSection : View { }

    public partial class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }

    public enum PlanViewPlane { TopClipPlane, CutPlane, BottomClipPlane, UnderlayBottom, ViewDepthPlane }

    public partial class PlanViewRange
    {
        readonly Dictionary<PlanViewPlane, ElementId> levels = new Dictionary<PlanViewPlane, ElementId>();
        public ElementId GetLevelId(PlanViewPlane plane) => levels.TryGetValue(plane, out var id) ? id : ElementId.InvalidElementId;
        public void SetLevelId(PlanViewPlane plane, ElementId id) => levels[plane] = id;
    }

    public partial class Level : Element
    {
        public double Elevation { get; set; }
    }

    public partial class SketchPlane : Element
    {
        Plane plane;

        public Plane GetPlane() => plane;

        public static SketchPlane Create(Document document, ElementId levelId)
        {
            var level = (Level)document.GetElement(levelId);
            return Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, level.Elevation)));
        }

        public static SketchPlane Create(Document document, Plane plane)
        {
            document.CheckModifiable();
            return document.AddElement(new SketchPlane { plane = plane });
        }
    }

    /// <summary>Graphic overrides of one element in a view. A new instance holds none.</summary>
    public partial class OverrideGraphicSettings
    {
        public bool Halftone { get; private set; }
        public int Transparency { get; private set; }
        public bool IsEmpty => !Halftone && Transparency == 0;

        public OverrideGraphicSettings SetHalftone(bool halftone) { Halftone = halftone; return this; }
        /// <summary>
        /// Any value is kept here; Revit throws unless the transparency is between 0 and 100.
        /// </summary>
        public OverrideGraphicSettings SetSurfaceTransparency(int transparency) { Transparency = transparency; return this; }
    }
}
