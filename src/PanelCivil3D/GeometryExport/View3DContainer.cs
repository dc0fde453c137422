using Autodesk.Revit.DB;
using RevitTools.Helper;
using System;
using System.Linq;

namespace RevitTools.PanelCivil3D.GeometryExport
{
    public class View3DContainer
    {
        private Document Document;

        private View3D Original;

        private View3D Duplicated;

        public View3D View3D
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="View3DContainer"/> class.
        /// </summary>
        /// <param name="document">The document that holds the 3D view.</param>
        public View3DContainer(Document document)
        {
            InitializeView3D();

            View3D = null;

            if (document == null)
                return;

            Document = document;
            var existing3DViews = new FilteredElementCollector(Document)
                .OfClass(typeof(View3D))
                .Where(x => x.Name == DefaultSettings.ET_VIEW3D_NAME)
                .FirstOrDefault();

            if (existing3DViews == null)
            {
                // Create new view
                CreateDefault3DView();
                return;
            }

            if (AnyHiddenCategories((View3D)existing3DViews))
            {
                // Duplicate existing view and unhide its categories
                DuplicateView((View3D)existing3DViews);
                UnhideCategories(Duplicated);
                return;
            }

            // Reuse existing
            View3D = (View3D)existing3DViews;
            Original = (View3D)existing3DViews;
            Duplicated = null;
        }

        private void InitializeView3D()
        {
            Document = null;
            View3D = null;
            Original = null;
            Duplicated = null;
        }

        private void DuplicateView(View3D view3D)
        {
            if (Document == null)
                return;

            // Duplicate existing view.
            ElementId viewId = view3D.Duplicate(ViewDuplicateOption.WithDetailing);
            Original = view3D;
            Duplicated = (View3D)Document.GetElement(viewId);
            View3D = Duplicated;
            Document.Regenerate();
#if REVIT2023_OR_GREATER
            Duplicated.Name = DefaultSettings.ET_VIEW3D_NAME + "_" + DateTime.Now.ToString("yyyy:MM:dd:HH:mm:ss.ffff", System.Globalization.CultureInfo.InvariantCulture);
#elif REVIT2018_OR_GREATER
            Duplicated.Name = DefaultSettings.ET_VIEW3D_NAME + "_" + DateTime.Now.ToString("yyyy:MM:dd:hh:mm:ss.ffff");
#else
            Duplicated.ViewName = DefaultSettings.ET_VIEW3D_NAME + "_" + DateTime.Now.ToString("yyyy:MM:dd:hh:mm:ss.ffff");
#endif
        }

        /// <summary>
        /// Creates a default view3d.
        /// </summary>
        private void CreateDefault3DView()
        {
            if (Document == null)
                return;

            ViewFamilyType type = new FilteredElementCollector(Document)
                .OfClass(typeof(ViewFamilyType))
                .Where(x => ((ViewFamilyType)x).ViewFamily == Autodesk.Revit.DB.ViewFamily.ThreeDimensional)
                .FirstOrDefault() as ViewFamilyType;

            View3D = View3D.CreateIsometric(Document, type.Id);
            View3D.Name = DefaultSettings.ET_VIEW3D_NAME;
        }

        private bool AnyHiddenCategories(View3D view3D)
        {
            foreach (Category category in view3D.Document.Settings.Categories)
            {
                if (!view3D.GetCategoryHidden(category.Id)) continue;

                // Do not return true for 3D tags since it is impossible to
                // unhide them in the 3D view, which results in a bad
                // experience for the user; they open a newly transferred
                // models, but find the model to not show up.
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_AnalyticalLinkAboveTag) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_AnalyticalLinkBelowTag) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_AnalyticalNodeTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_AreaTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_BridgePierPileCapsTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_BridgePierTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CornerLossTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FabricationPartTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FabricationServiceTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FaceTag) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FlexDuctTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FlexPipeTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CurveBasedStructConnectionTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructConnectionTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructConnectionAnchorTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_GenericAnnotation) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_GenericModelTags_Faces) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_GenericAnnotationTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_InternalAreaLoadTags) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MassTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MassTags_Faces) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MaterialTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MultiCategoryTags_Annotation) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MultiCategoryTags_EnergyAnalysis) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MultiCategoryTags_Model) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PathReinTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PipeTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CurveBasedDetailTags) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CurveBasedFamiliesTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_AdaptiveComponentTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_GenericModelTags_Missing) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_GridHeadTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_LevelHeadTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CenterLinesTags) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_LineLoadTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MechanicalEquipmentTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_MechanicalEquipmentSetTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PlumbingFixtureTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RoadTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_ViewTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_SpotElevations) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PipeSegmentTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PointLoadTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_PointClouds) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RoomTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RoofTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_ScopeBoxTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_SketchTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_SpaceTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_ZoneTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StairsTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RailingHandRailTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RailingTopRailTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RailingTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_RebarTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumnTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FabricReinforcementTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFoundationTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_FabricationHangerTags) continue;

                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFramingTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralStiffenerTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralTruss) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_Truss_3DTAG) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_SystemWallTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFittingTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_IOSModelGroups) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_DetailComponentTags) continue;
                if (category.Id.IntegerValue == (int)BuiltInCategory.OST_SiteTags) continue;

                return true;
            }

            return false;
        }

        private void UnhideCategories(View3D view3D)
        {
            foreach (Category category in view3D.Document.Settings.Categories)
            {
                view3D.SetCategoryHidden(category.Id, false);
            }

            // Additional categories
            view3D.SetCategoryHidden(new ElementId(BuiltInCategory.OST_AnalyticalModelStickSymbols), false);
            view3D.SetCategoryHidden(new ElementId(BuiltInCategory.OST_FabricationDuctwork), false);
            view3D.SetCategoryHidden(new ElementId(BuiltInCategory.OST_FabricationPipework), false);
            view3D.SetCategoryHidden(new ElementId(BuiltInCategory.OST_FabricationHangers), false);
        }

        public void RemoveView3D()
        {
            if (Document == null)
                return;

            // Delete the duplicated 3D view
            if (Document != null && Original != null && Duplicated != null)
                Document.Delete(Duplicated.Id);

            Document = null;
            Original = null;
            Duplicated = null;
        }
    }
}
