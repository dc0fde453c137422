using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Events;
using RevitTools;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// Runs one measurement request: the points come from markers the user places, recorded
    /// through DocumentChanged, or from a line the user picks.
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class Measurement
    {
        #region Field(s)

        private RequestId RequestId;
        private List<ElementId> AddedElementIds;

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Measurement()
        {
            LicenseManager.Validate(typeof(Measurement));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Measurement(RequestId requestId)
        {
            InitializeProperties(requestId);
        }

        #endregion Constructor(s)

        #region Function(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties(RequestId requestId)
        {
            RequestId = requestId;
            AddedElementIds = new List<ElementId>();
            // The handler is attached at construction and removed once the request's picks are
            // done.
            Service.Document.Application.DocumentChanged += Application_DocumentChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetResult(FamilySymbol familySymbol)
        {
            // RequestId.None or any other value gives a null result, which is passed on to the
            // view model.
            switch (RequestId)
            {
                case RequestId.PickPoints:
                    return GetPointsFromFamily(familySymbol);
                case RequestId.PickEdge:
                    return GetPointsFromEdge();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The user places the marker at the two points to measure and ends with Esc; the change
        /// handler records each marker placed. The first marker gives the start point, the second
        /// the end point. The markers are deleted afterwards; fewer than two give no result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetPointsFromFamily(FamilySymbol familySymbol)
        {
            PlaceFamily(familySymbol);
            Service.Document.Application.DocumentChanged -= Application_DocumentChanged;

            List<FamilyInstance> familyInstances = GetFamilyInstances();
            MeasurementResult measurementResult = null;

            if (familyInstances.Count >= 2)
            {
                // Points are converted from internal feet to millimetres.
                measurementResult = new MeasurementResult();
                measurementResult.ResultStart = MathUtils.ConvertXYZToMilimeters((familyInstances[0].Location as LocationPoint)?.Point);
                measurementResult.ResultEnd = MathUtils.ConvertXYZToMilimeters((familyInstances[1].Location as LocationPoint)?.Point);
            }

            familyInstances.ForEach(DeleteFamily);
            return measurementResult;
        }

        /// <summary>
        /// The user picks a model or detail line. The first and last of its tessellated points are
        /// measured; for a straight line these are its two endpoints. Anything else, or Esc, gives
        /// no result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetPointsFromEdge()
        {
            Service.Document.Application.DocumentChanged -= Application_DocumentChanged;

            Reference reference;
            try
            {
                reference = Service.UIDocument.Selection.PickObject(ObjectType.Element);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return null;
            }

            CurveElement curveElement = Service.Document.GetElement(reference.ElementId) as CurveElement;
            if (curveElement == null)
                return null;

            List<XYZ> points = curveElement.GeometryCurve.Tessellate().ToList();
            return new MeasurementResult()
            {
                ResultStart = MathUtils.ConvertXYZToMilimeters(points[0]),
                ResultEnd = MathUtils.ConvertXYZToMilimeters(points[points.Count - 1])
            };
        }

        /// <summary>
        /// Activation needs an open transaction, and an inactive symbol cannot be placed. The
        /// placement itself runs with no transaction open; Esc ends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PlaceFamily(FamilySymbol familySymbol)
        {
            using (Transaction transaction = new Transaction(Service.Document, "Slope Measurement - Place Family"))
            {
                transaction.Start();

                if (!familySymbol.IsActive)
                {
                    familySymbol.Activate();
                }

                // Regeneration is manual for this command, so the model is regenerated before
                // commit.
                Service.Document.Regenerate();
                transaction.Commit();
            }

            try
            {
                Service.UIDocument.PromptForFamilyInstancePlacement(familySymbol);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// The family instances the change handler recorded, in the order they were placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<FamilyInstance> GetFamilyInstances()
        {
            return AddedElementIds.Select(x => Service.Document.GetElement(x)).OfType<FamilyInstance>().ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteFamily(FamilyInstance familyInstance)
        {
            using (Transaction transaction = new Transaction(Service.Document, "Slope Measurement - Delete Family"))
            {
                transaction.Start();
                Service.Document.Delete(familyInstance.Id);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Records the elements each change of the measured document adds; changes of other
        /// documents are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            if (e.GetDocument() == Service.Document)
                AddedElementIds.AddRange(e.GetAddedElementIds());
        }

        /// <summary>
        /// Builds a measurement, waits for its result and hands it to the dialog's view model. A
        /// null result is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MeasurementResult GetMeasurement(RequestId requestId, FamilySymbol familySymbol)
        {
            Measurement measurement = new Measurement(requestId);
            MeasurementResult result = measurement.GetResult(familySymbol);

            Service.Form.VM_Form.UpdateProperties(result);

            return result;
        }

        #endregion Function(s)
    }
}
