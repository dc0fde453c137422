using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    /// <summary>
    /// Annotates ducts in the active view: a detail line along each duct, beside it on its left in
    /// the view, with the circle of the symbol at its middle. The line's id is kept on the duct.
    /// </summary>
    public static class Service
    {
        public static void Start(UIApplication uiApplication)
        {
            // The selected ducts, else those the user picks by rectangle
            List<Element> ducts = ElementUtils.GetPreSelectedElements().Where(e => e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DuctCurves).ToList();
            if (ducts.Count == 0)
                ducts = ElementUtils.GetSelectedElements(BuiltInCategory.OST_DuctCurves);

            Document document = Context.ActiveDocument;
            View view = Context.ActiveView;

            using (Transaction transaction = new Transaction(document, nameof(DuctAnnotation)))
            {
                transaction.Start();
                foreach (Element duct in ducts)
                {
                    Curve curve = ((LocationCurve)duct.Location).Curve;
                    XYZ startPoint = curve.GetEndPoint(0);
                    XYZ vector = GeometryUtils.GetDotVector(startPoint, curve.GetEndPoint(1));
                    // One foot to the left of the duct, as the view shows it
                    XYZ side = view.ViewDirection.CrossProduct(vector).Normalize();

                    DetailCurve line = GeometryUtils.CreateLine(startPoint + side, startPoint + vector + side);
                    GeometryUtils.CreateCircle(GeometryUtils.GetPointAtDistance(startPoint + side, vector, 0.5));
                    SchemaHelper.StoreElementIDtoElement(line.Id, duct);
                }
                transaction.Commit();
            }
        }
    }
}
