using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Events;
using FamilyPlacementType = Autodesk.Revit.DB.FamilyPlacementType;
using RevitTools;

namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// Runs one measurement request. It counts DocumentChanged events to decide when the user has
    /// finished placing a marker or drawing a line.
    /// </summary>
    [LicenseProvider(typeof(Licencovanie))]
    public class Measurement
    {
        #region Field(s)

        private RequestId RequestId;
        private List<ElementId> AddedElementIds;
        /// <summary>
        /// This is the number of DocumentChanged events since construction. Only events 2 and 3 add
        /// ids to AddedElementIds.
        /// </summary>
        private int ChangeCalls;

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
            ChangeCalls = 0;
            AddedElementIds = new List<ElementId>();
            // The handler is attached at construction and removed once the expected change count
            // is reached.
            Service.Document.Application.DocumentChanged += Application_DocumentChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetResult(FamilySymbol familySymbol)
        {
            // RequestId.None or any other value gives a null result, which is passed on to the
            // view model.
            switch (RequestId)
            {
                case RequestId.GetPointsFromFamily:
                    return GetPointsFromFamily(familySymbol);
                case RequestId.GetPointsFromEdge:
                    return GetPointsFromEdge();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The placement transaction's commit is the first counted change. The loop ends only when
        /// the count is exactly 4 and a family instance added during changes 2 or 3 exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetPointsFromFamily(FamilySymbol familySymbol)
        {
            PlaceFamily(familySymbol);

            while (true)
            {
                FamilyInstance familyInstance = GetFamilyInstance();

                if (ChangeCalls == 4 && familyInstance != null)
                {
                    DeleteFamily(familyInstance);
                    Service.Document.Application.DocumentChanged -= Application_DocumentChanged;

                    // Points are converted from internal feet to millimetres.
                    MeasurementResult measurementResult = new MeasurementResult();
                    measurementResult.ResultStart = MathUtils.ConvertXYZToMilimeters((familyInstance.Location as LocationPoint)?.Point);
                    measurementResult.ResultEnd = MathUtils.ConvertXYZToMilimeters((familyInstance.Location as LocationPoint)?.Point);

                    return measurementResult;
                }
            }
        }

        /// <summary>
        /// This waits until the sixth counted change. It then measures between the first two
        /// tessellated points of the first curve element in the active view; for a straight line
        /// these are its two endpoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MeasurementResult GetPointsFromEdge()
        {
            while (true)
            {
                if (ChangeCalls == 6)
                {
                    Service.Document.Application.DocumentChanged -= Application_DocumentChanged;

                    View view = Service.UIDocument.ActiveView;
                    ElementFilter visualElementsFilter = new ElementClassFilter(typeof(CurveElement));
                    // The collector is scoped to the active view, so it only finds curve elements
                    // owned by or visible in that view.
                    FilteredElementCollector filteredElementCollector = new FilteredElementCollector(Service.Document, view.Id);
                    filteredElementCollector.WherePasses(visualElementsFilter);
                    ICollection<Element> visualElements = filteredElementCollector.ToElements();

                    foreach (Element element in visualElements)
                    {
                        XYZ p1 = MathUtils.ConvertXYZToMilimeters((element as DetailCurve).GeometryCurve.Tessellate().ToList()[0]);
                        XYZ p2 = MathUtils.ConvertXYZToMilimeters((element as DetailCurve).GeometryCurve.Tessellate().ToList()[1]);

                        MeasurementResult measurementResult = new MeasurementResult()
                        {
                            ResultStart = p1,
                            ResultEnd = p2
                        };

                        return measurementResult;
                    }
                }
            }
        }

        /// <summary>
        /// Activation and NewFamilyInstance both need an open transaction, and an inactive symbol
        /// cannot be placed. The marker is placed at the origin.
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

                XYZ placementPoint = new XYZ(0, 0, 0);
                FamilyInstance familyInstance = Service.Document.Create.NewFamilyInstance(
                    placementPoint, familySymbol, StructuralType.NonStructural);

                // Regeneration is manual for this command, so the model is regenerated before
                // commit.
                Service.Document.Regenerate();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Scans every family instance in the document and returns the first one whose id was
        /// recorded by the change handler, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FamilyInstance GetFamilyInstance()
        {
            ICollection<Element> collection = new FilteredElementCollector(Service.Document)
                .OfClass(typeof(FamilyInstance))
                .ToElements();
            List<Element> list = collection.Where(x => AddedElementIds.Contains(x.Id)).ToList();
            return list.FirstOrDefault() as FamilyInstance;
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
        /// Every DocumentChanged event raised by the application counts, including this class's own
        /// transactions and changes in other documents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            ChangeCalls += 1;

            if (ChangeCalls == 2 || ChangeCalls == 3)
            {
                List<Element> addedElements = e.GetAddedElementIds()
                    .Select(x => Service.Document.GetElement(x)).ToList();

                addedElements.ForEach(x => AddedElementIds.Add(x.Id));
            }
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
