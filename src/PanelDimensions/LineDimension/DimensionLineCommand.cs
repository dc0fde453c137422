using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.LineDimension
{
    /// <summary>
    /// Dimensions the distance between two picked elements; each further pick is dimensioned from the element picked
    /// before it, so the dimensions join into one line until the user presses Esc.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DimensionLineCommand : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                Element previous = PickElement("Select the first object");
                while (true)
                {
                    Element next;
                    try
                    {
                        next = PickElement("Select the next object");
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        break;
                    }

                    using (Transaction transaction = new Transaction(Document, "Continous Line"))
                    {
                        transaction.Start();
                        CreateDimension(Document, UIDocument.ActiveView, previous, next);
                        transaction.Commit();
                    }
                    previous = next;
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

        private Element PickElement(string prompt)
        {
            return Document.GetElement(UIDocument.Selection.PickObject(ObjectType.Element, prompt).ElementId);
        }

        /// <summary>
        /// A dimension from the location of one element to the location of the other.
        /// </summary>
        public static Dimension CreateDimension(Document document, View view, Element first, Element second)
        {
            ReferenceArray references = new ReferenceArray();
            references.Append(new Reference(first));
            references.Append(new Reference(second));

            return document.Create.NewDimension(view, Line.CreateBound(GetPoint(first), GetPoint(second)), references);
        }

        /// <summary>
        /// The point of a point-based element, the middle of a curve-based one.
        /// </summary>
        public static XYZ GetPoint(Element element)
        {
            if (element.Location is LocationPoint locationPoint)
                return locationPoint.Point;

            if (element.Location is LocationCurve locationCurve)
                return (locationCurve.Curve.GetEndPoint(0) + locationCurve.Curve.GetEndPoint(1)) * 0.5;

            throw new ArgumentException($"The element {element.Name} has no location to dimension.");
        }
    }
}
