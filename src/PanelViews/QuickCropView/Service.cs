using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Linq;

namespace RevitTools.PanelViews.QuickCropView
{
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static View ActiveView;
        /// <summary>
        /// Start process
        /// </summary>
        /// <param name="uiApplication"></param>
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            RunProcess();
        }
        /// <summary>
        /// Initialize all stactic properties
        /// </summary>
        /// <param name="uiApplication"></param>
        static void InitializeProperties(UIApplication uiApplication)
        {
            // Initialize Application and Document
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = Document.GetElement(UIDocument.ActiveView.Id) as View;
            // For plan views ActiveView is replaced by Document.ActiveView. Other views keep the
            // element fetched by id.
            if (ActiveView.GetType().ToString() == "Autodesk.Revit.DB.ViewPlan")
                ActiveView = Document.ActiveView;
        }
        /// <summary>
        /// Start process
        /// </summary>
        public static void RunProcess()
        {
            var activeViewType = ActiveView.ViewType.ToString();
            // The match is by substring on the enum name, so every plan type and Section pass.
            // Other view types stop here with a message.
            if (!activeViewType.Contains("Plan") && !activeViewType.Contains("Section"))
            {
                TaskDialog.Show(Localization.ToolTitle, Localization.WrongView);
                return;
            }

            // Must come before the crop transaction starts. GetCropedBoundingBox opens and commits
            // its own transaction and asks the user to pick points.
            var boundingBox = GetCropedBoundingBox();

            using (var t = new Transaction(Document, Localization.ToolTitle))
            {
                t.Start();
                // Setting CropBox alone would leave an inactive crop without visible effect.
                ActiveView.CropBoxActive = true;
                ActiveView.CropBox = boundingBox;
                t.Commit();
            }
        }

        public static BoundingBoxXYZ GetCropedBoundingBox()
        {
            var isPlan = ActiveView.ViewType.ToString().Contains("Plan");

            // Work plane is needed to pick points
            using (var t = new Transaction(Document, Localization.ToolTitle))
            {
                t.Start();
                // Plans use a sketch plane on the view's level. Sections use a plane through the
                // view origin that faces the view direction.
                ActiveView.SketchPlane = isPlan
                    ? Document.CreateSketchPlane()
                    : SketchPlane.Create(Document, Plane.CreateByNormalAndOrigin(ActiveView.ViewDirection, ActiveView.Origin));
                if (Utils.ShowActiveWorkPlane(ActiveView))
                {
                    Utils.ShowActiveWorkPlane(Document);
                }
                // Committed before picking starts. A cancelled pick still leaves the new sketch
                // plane in place.
                t.Commit();
            }

            var boundingBox = Utils.PickPoints(UIDocument).CalculateBoundingBox();
            if (isPlan)
                return boundingBox;

            // Crop box of section is defined in view coordinates
            var cropBox = ActiveView.CropBox;
            // Picked points are model coordinates. The inverse maps them into the section's own
            // coordinates, which are the ones its crop box uses.
            var startPoint = cropBox.Transform.Inverse.OfPoint(boundingBox.Min);
            var endPoint = cropBox.Transform.Inverse.OfPoint(boundingBox.Max);
            // Only X and Y come from the picks; Z keeps the existing crop depth. Example: mapped
            // points (4,1) and (1,3) give Min (1,1,cropMin.Z) and Max (4,3,cropMax.Z).
            return new BoundingBoxXYZ
            {
                Transform = cropBox.Transform,
                Min = new XYZ(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y), cropBox.Min.Z),
                Max = new XYZ(Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y), cropBox.Max.Z)
            };
        }
    }
}
