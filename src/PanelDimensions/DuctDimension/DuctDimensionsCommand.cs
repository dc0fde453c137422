using System;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.DuctDimension
{
    /// <summary>
    /// Dimensions the section of a picked duct at its middle: its outer diameter (or width) and, when the duct is
    /// insulated, the thickness of the insulation beside it.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DuctDimensionsCommand : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                Reference reference = UIDocument.Selection.PickObject(ObjectType.Element);
                // Picking anything but a duct shows the command's help and cancels before any
                // transaction opens.
                if (!(Document.GetElement(reference.ElementId) is Duct duct))
                {
                    TaskDialog.Show(PanelDimensions.DuctDimension.Name, PanelDimensions.DuctDimension.Description);
                    return Result.Cancelled;
                }

                // Both dimensions are made in one transaction, so they are committed together or
                // not at all.
                using (Transaction transaction = new Transaction(Document, "Duct Dimension"))
                {
                    transaction.Start();
                    CreateDimensions(duct, UIDocument.ActiveView);
                    transaction.Commit();
                }
                Log.Message(MethodInfo.GetCurrentMethod());
            }
            catch (Exception e)
            {
                Log.LogException(e, MethodInfo.GetCurrentMethod());
                return LogException(Document, e);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// The section line crosses the duct at its middle, square to the duct in the view's plane.
        /// </summary>
        public static void CreateDimensions(Duct duct, View view)
        {
            Document document = duct.Document;
            Curve curve = ((LocationCurve)duct.Location).Curve;
            // Example: ends (0,0,0) and (10,0,0) give a middle of (5,0,0). In a plan view looking
            // along Z, across is then (0,1,0).
            XYZ middle = (curve.GetEndPoint(0) + curve.GetEndPoint(1)) * 0.5;
            // The duct must not run along the view direction. If it does, the cross product is
            // zero and gives no direction across.
            XYZ across = view.ViewDirection.CrossProduct(curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
            // A positive Diameter marks a round duct; otherwise the width is used. For example, a
            // diameter of 1.0 ft gives half = 0.5, so the line runs from middle−0.5 to middle+0.5
            // across.
            double half = (duct.Diameter > 0 ? duct.Diameter : duct.Width) / 2;

            ReferenceArray outer = new ReferenceArray();
            outer.Append(new Reference(duct));
            outer.Append(new Reference(duct));
            document.Create.NewDimension(view, Line.CreateBound(middle - across * half, middle + across * half), outer);

            // Only the first duct insulation is dimensioned. Linings are dropped by OfType.
            InsulationLiningBase insulation = InsulationLiningBase.GetInsulationIds(document, duct.Id)
                .Select(document.GetElement).OfType<DuctInsulation>().FirstOrDefault();
            if (insulation == null || insulation.Thickness <= 0)
                return;

            ReferenceArray insulated = new ReferenceArray();
            insulated.Append(new Reference(duct));
            insulated.Append(new Reference(insulation));
            // This line starts at the duct's outer face and runs the insulation's thickness
            // further out. For example, half 0.5 and thickness 0.1 give a line from 0.5 to 0.6.
            document.Create.NewDimension(view, Line.CreateBound(middle + across * half, middle + across * (half + insulation.Thickness)), insulated);
        }
    }
}
