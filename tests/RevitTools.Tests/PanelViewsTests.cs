using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace RevitTools.Tests
{
    public class QuickCropViewTests
    {
        static (Document, UIApplication, ViewPlan) Plan()
        {
            // The view range runs from level 00 (elevation 0) to level 01 (elevation 3). These
            // become the crop box's z limits.
            var bottom = new Level { Name = "00", Elevation = 0 };
            var top = new Level { Name = "01", Elevation = 3 };
            var view = new ViewPlan { ViewType = ViewType.FloorPlan, GenLevel = bottom };
            var document = Model.Document(view, bottom, top, new Element { Name = "Wall 1" }, new Element { Name = "Wall 2" });
            view.GetViewRange().SetLevelId(PlanViewPlane.BottomClipPlane, bottom.Id);
            view.GetViewRange().SetLevelId(PlanViewPlane.TopClipPlane, top.Id);
            return (document, Model.App(document), view);
        }

        [Fact]
        public void PlanIsCroppedToPickedRectangleBetweenViewRangeLevels()
        {
            var (document, app, view) = Plan();
            // The two picks are opposite corners in any order. The crop is their min and max: (2,
            // 1) to (5, 4).
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(5, 1, 0));
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(2, 4, 0));

            var (result, _) = Model.Run(new PanelViews.QuickCropView.Command(), app);

            Assert.Equal(Result.Succeeded, result);
            Assert.True(view.CropBoxActive);
            Assert.Equal((2.0, 1.0, 0.0), (view.CropBox.Min.X, view.CropBox.Min.Y, view.CropBox.Min.Z));
            Assert.Equal((5.0, 4.0, 3.0), (view.CropBox.Max.X, view.CropBox.Max.Y, view.CropBox.Max.Z));
            // The sketch plane is placed at the bottom level's elevation.
            Assert.Equal(0, view.SketchPlane.GetPlane().Origin.Z);
        }

        [Fact]
        public void SectionCropMapsPicksIntoViewCoordinatesAndKeepsDepth()
        {
            // A section looking along -Y: view X is model X, view Y is model Z.
            var view = new ViewSection { ViewType = ViewType.Section, ViewDirection = new XYZ(0, -1, 0), Origin = new XYZ(0, 10, 0) };
            var document = Model.Document(view, new Element(), new Element());
            // In the crop transform, view X is model X, view Y is model Z, and view Z points along
            // -Y from the section origin.
            var transform = Transform.Identity;
            transform.Origin = new XYZ(0, 10, 0);
            transform.BasisY = XYZ.BasisZ;
            transform.BasisZ = new XYZ(0, -1, 0);
            Model.Change(document, () => view.CropBox = new BoundingBoxXYZ { Transform = transform, Min = new XYZ(-50, -50, 0), Max = new XYZ(50, 50, 7) });
            var app = Model.App(document);
            // The pick (4, 10, 1) maps to view (4, 1) and (1, 10, 3) maps to view (1, 3). The crop
            // therefore spans x 1 to 4 and y 1 to 3.
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(4, 10, 1));
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(1, 10, 3));

            Model.Run(new PanelViews.QuickCropView.Command(), app);

            // The existing transform object is kept. Only Min and Max change, and the depth stays
            // 0 to 7.
            Assert.Same(transform, view.CropBox.Transform);
            Assert.Equal((1.0, 1.0, 0.0), (view.CropBox.Min.X, view.CropBox.Min.Y, view.CropBox.Min.Z));
            Assert.Equal((4.0, 3.0, 7.0), (view.CropBox.Max.X, view.CropBox.Max.Y, view.CropBox.Max.Z));
        }

        [Fact]
        public void ViewThatIsNeitherPlanNorSectionGetsMessageAndNoCrop()
        {
            // A 3D view is neither a plan nor a section. The command reports this but still
            // returns Succeeded.
            var view = new View { ViewType = ViewType.ThreeD };
            var app = Model.App(Model.Document(view, new Element(), new Element()));
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(XYZ.Zero);
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(1, 1, 0));

            var (result, output) = Model.Run(new PanelViews.QuickCropView.Command(), app);

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("[TaskDialog] Rychlý ořez: Chybný druh pohledu", output);
            Assert.False(view.CropBoxActive);
            Assert.Null(view.SketchPlane);
        }

        [Fact]
        public void CancelledPickCancelsCommandWithoutCrop()
        {
            var (_, app, view) = Plan();
            // Only one point is queued, so the second pick fails and the command returns Cancelled
            // without touching the crop.
            app.ActiveUIDocument.Selection.PointsToPick.Enqueue(new XYZ(5, 1, 0));

            var (result, _) = Model.Run(new PanelViews.QuickCropView.Command(), app);

            Assert.Equal(Result.Cancelled, result);
            Assert.False(view.CropBoxActive);
        }
    }

    public class ResetGraphicsOverrideTests
    {
        [Fact]
        public void OverridesOfSelectedElementsAreClearedOthersKept()
        {
            var first = new Element();
            var second = new Element();
            var view = new ViewPlan { ViewType = ViewType.FloorPlan };
            var document = Model.Document(view, first, second);
            Model.Change(document, () =>
            {
                // Each element gets a different override, so the test can tell which one was
                // cleared.
                view.SetElementOverrides(first.Id, new OverrideGraphicSettings().SetHalftone(true));
                view.SetElementOverrides(second.Id, new OverrideGraphicSettings().SetSurfaceTransparency(50));
            });
            var app = Model.App(document);
            app.ActiveUIDocument.Selection.SetElementIds(new[] { first.Id });

            var (result, _) = Model.Run(new PanelViews.ResetGraphicsOverride.Command(), app);

            Assert.Equal(Result.Succeeded, result);
            Assert.True(view.GetElementOverrides(first.Id).IsEmpty);
            // The unselected element keeps its transparency of 50.
            Assert.Equal(50, view.GetElementOverrides(second.Id).Transparency);
        }

        [Fact]
        public void NothingSelectedChangesNothing()
        {
            var element = new Element();
            var view = new ViewPlan { ViewType = ViewType.FloorPlan };
            var document = Model.Document(view, element, new Element());
            Model.Change(document, () => view.SetElementOverrides(element.Id, new OverrideGraphicSettings().SetHalftone(true)));

            // Nothing is selected, so no override is cleared, yet the command still succeeds.
            var (result, _) = Model.Run(new PanelViews.ResetGraphicsOverride.Command(), Model.App(document));

            Assert.Equal(Result.Succeeded, result);
            Assert.True(view.GetElementOverrides(element.Id).Halftone);
        }
    }

    public class UnhideElementsInViewTests
    {
        [Fact]
        public void ElementsHiddenInActiveViewAreUnhidden()
        {
            var elements = new[] { new Element(), new Element(), new Element() };
            var view = new ViewPlan { ViewType = ViewType.FloorPlan };
            var document = Model.Document(view, elements);
            // Elements 0 and 2 are hidden and element 1 stays visible, so the command faces a mix.
            Model.Change(document, () => view.HideElements(new[] { elements[0].Id, elements[2].Id }));

            var (result, _) = Model.Run(new PanelViews.UnhideElementsInView.Command(), Model.App(document));

            Assert.Equal(Result.Succeeded, result);
            Assert.DoesNotContain(elements, e => e.IsHidden(view));
        }

        [Fact]
        public void ElementsHiddenInAnotherViewStayHidden()
        {
            var element = new Element();
            var other = new ViewPlan { ViewType = ViewType.FloorPlan };
            // The active view is a new plan. The view that hides the element is only an extra
            // element and is never active.
            var document = Model.Document(new ViewPlan { ViewType = ViewType.FloorPlan }, element, new Element(), other);
            Model.Change(document, () => other.HideElements(new[] { element.Id }));

            var (result, _) = Model.Run(new PanelViews.UnhideElementsInView.Command(), Model.App(document));

            Assert.Equal(Result.Succeeded, result);
            Assert.True(element.IsHidden(other));
        }
    }
}
