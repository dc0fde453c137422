using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using System.Windows;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{
    public partial class Service
    {

        /// <summary>
        /// Static state shared by every method below. InitializeProperties must run first, because
        /// the methods read Document and SavedData directly.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;

        public static Document Document;
        private static SavedData SavedData;


        /// <summary>
        /// Entry point. Errors not caught further down end here in a message box, and nothing is
        /// rethrown to Revit.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            try
            {
                InitializeProperties(uiApplication);
                SelectedElements();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        static void InitializeProperties(UIApplication uiApplication)
        {

            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            // Settings are read again on every start, so edits to Properties.txt apply on the next
            // run.
            SavedData = new SavedData();

        }

        public static void Generate(Stairs stairs)
        {
            // Old arrows are removed first in a separate committed transaction, so they stay
            // deleted even if drawing a run fails later. They are found through the link each
            // arrow, its group and its labels keep to their run.
            foreach (ElementId runId in stairs.GetStairsRuns())
                DeletePreviouseArrow(runId);
            foreach (ElementId runId in stairs.GetStairsRuns())
            {
                StairsRun Item = Document.GetElement(runId) as StairsRun;
                // These tread indexes go into the run label's stable reference as "start#end" and
                // into the group's key. For example, 12 treads with 2 after the landing give an
                // end index of 10.
                int startSchody = Item.GetStepsBeforeLanding(0, 0, 0);
                int konecSchody = Item.NumberOfTreads - Item.GetStepsAfterLanding(0, 0, 0);
                // The type checks are independent of each other, and runs of any other type get no
                // arrow.
                if (Item.StairsRunType == StairsRunType.Straight)
                {
                    StraightStairs(stairs, Item, startSchody, konecSchody);
                }
                if (Item.StairsRunType == StairsRunType.Circular)
                {
                    CircleStairs(stairs, Item, startSchody, konecSchody);
                }
                if (Item.StairsRunType == StairsRunType.UShaped)
                {
                    UShapeStairs(stairs, Item, startSchody, konecSchody);
                }
                if (Item.StairsRunType == StairsRunType.LShaped)
                {
                    LShapeStairs(stairs, Item, startSchody, konecSchody);
                }
            }
        }

        /// <summary>
        /// Straight run: the arrow goes on the first line from GetListOfGeom, labelled with the
        /// run's plan angle.
        /// </summary>
        public static void StraightStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {
            
            double sirkaSchodu = stairs.ClearWidth;
            try
            {

                // Plan heading from RunBase to RunEnd in radians, from -π to π. A run from (0,0)
                // to (0,5) gives π/2.
                double uhelNatoceni = Math.Atan2(Sr.RunEnd.Y - Sr.RunBase.Y, Sr.RunEnd.X - Sr.RunBase.X);

                List<Line> AllGeom = GetListOfGeom(stairs, sirkaSchodu, Sr);

                    VykresleniStraight(AllGeom[0], uhelNatoceni, stairs, Sr, startSchody, konecSchody);
                
            }
            catch (Exception ex)
            {
                message.messagebox(ex.Message);
            }

        }


        /// <summary>
        /// Circular run: points lie on the outer radius and on the inner edge, one clear width
        /// closer to the centre.
        /// </summary>
        public static void CircleStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {


            double uhelNatoceni = 0;
            double stepNumber = 0;
            double sirkaSchodu = stairs.ClearWidth;
            try
            {
                XYZ center = new XYZ(Sr.Centre.X, Sr.Centre.Y, 0);
                double uhelKAzacatkuSchodist = 0;
                double uhelKConciSchodist = 0;
                // Points are flattened to Z = 0. The end uses step konecSchody - 1, so the end
                // index must be at least 1.
                XYZ SchodStart = new XYZ(stairs.GetStepData(startSchody).StartPoint.X, stairs.GetStepData(startSchody).StartPoint.Y, 0);
                XYZ SchodKonec = new XYZ(stairs.GetStepData(konecSchody - 1).StartPoint.X, stairs.GetStepData(konecSchody - 1).StartPoint.Y, 0);
                // Arc angles are measured around the flattened centre with Atan2, each from -π to
                // π.
                double startOfArc = Math.Atan2(SchodStart.Y - center.Y, SchodStart.X - center.X);

                uhelKAzacatkuSchodist = uhelKAzacatkuSchodist > 2 * Math.PI ? uhelKAzacatkuSchodist + 2 * Math.PI : uhelKAzacatkuSchodist;
                uhelKConciSchodist = uhelKConciSchodist > 2 * Math.PI ? uhelKConciSchodist + 2 * Math.PI : uhelKConciSchodist;
                stepNumber = Convert.ToInt32(Math.Abs(Math.Abs(uhelKConciSchodist) - Math.Abs(uhelKAzacatkuSchodist)) * 180 / (Math.PI * Sr.TreadsProjectionAngle));
                double endOfArc = Math.Atan2(SchodKonec.Y - center.Y, SchodKonec.X - center.X);
                XYZ start = new XYZ(center.X + Sr.Radius * Math.Cos(startOfArc), center.Y + Sr.Radius * Math.Sin(startOfArc), 0);
                XYZ konec = new XYZ(center.X + Sr.Radius * Math.Cos(endOfArc), center.Y + Sr.Radius * Math.Sin(endOfArc), 0);
                // The _Minimum points lie at Radius - ClearWidth from the centre. Radius 10 with
                // width 4 puts them 6 from the centre.
                XYZ start_Minimum = new XYZ(center.X + (Sr.Radius - sirkaSchodu) * Math.Cos(startOfArc), center.Y + (Sr.Radius - sirkaSchodu) * Math.Sin(startOfArc), 0);
                XYZ konec_Minimum = new XYZ(center.X + (Sr.Radius - sirkaSchodu) * Math.Cos(endOfArc), center.Y + (Sr.Radius - sirkaSchodu) * Math.Sin(endOfArc), 0);
                double RadiusOfArc = Sr.Radius;
                double uhelDelky = 0;
                bool flip = false;
                if (Sr.Flipped != false)
                {
                    uhelDelky = Math.Abs(startOfArc - endOfArc);
                    // When the swept angle is below 0.2 rad, the first term is 0 and only the
                    // second angle counts.
                    uhelNatoceni = uhelDelky < 0.2 ? 0 : Math.Atan2(konec.Y - (center.Y + (start.Y - center.Y) / 10), konec.X - (center.X + (start.X - center.X) / 10)).GetAngleTo(Math.Atan2(konec.Y - konec_Minimum.Y, konec.X - konec_Minimum.X));
                    uhelNatoceni += Math.Atan2(start.Y - (center.Y + (konec.Y - center.Y) / 10), start.X - (center.X + (konec.X - center.X) / 10)).GetAngleTo(Math.Atan2(start_Minimum.Y - start.Y, start_Minimum.X - start.X));

                    flip = true;
                }
                else
                {
                    uhelDelky = Math.Abs(startOfArc - endOfArc);
                    uhelNatoceni = uhelDelky < 0.2 ? 0 : Math.Atan2(konec.Y - (center.Y + (start.Y - center.Y) / 10), konec.X - (center.X + (start.X - center.X) / 10)).GetAngleTo(Math.Atan2(konec.Y - konec_Minimum.Y, konec.X - konec_Minimum.X));
                    uhelNatoceni += Math.Atan2(start.Y - (center.Y + (konec.Y - center.Y) / 10), start.X - (center.X + (konec.X - center.X) / 10)).GetAngleTo(Math.Atan2(start_Minimum.Y - start.Y, start_Minimum.X - start.X));

                    flip = true;
                }

                var radMax = Line.CreateBound(center, start);
                var radSecondMax = Line.CreateBound(start_Minimum, center);
                var radMin = Line.CreateBound(center, konec);
                var radSecondMin = Line.CreateBound(konec_Minimum, center);
                // Only the end points of this arc are used later; it lies in plan, like the chord they give.
                var arcline = Arc.Create(center, Sr.Radius, startOfArc, endOfArc, XYZ.BasisX, XYZ.BasisY);
                VykresleniCircle(stairs, Sr, startSchody, konecSchody, arcline, RadiusOfArc, uhelDelky, uhelNatoceni, flip, radMin, radMax, radSecondMax, radSecondMin);

            }
            catch (Exception ex)
            {
                message.messagebox(ex.Message);
            }

        }



        /// <summary>
        /// U-shaped run: the arrow lines come from GetListOfGeomForUShape.
        /// </summary>
        public static void UShapeStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {
            double sirkaSchodu = stairs.ClearWidth;
            try
            {
                XYZ BaseMin = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
                XYZ BaseMax = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
                XYZ EndMax = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
                XYZ EndMin = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
                // The unit base tangent is scaled to half the clear width, then crossed with the
                // elevation line direction to give a sideways offset. Width 4 gives length 2
                // before the cross product.
                XYZ DirectionFirstLine = (Sr.RunBaseTangent / Sr.RunBaseTangent.GetLength()) * sirkaSchodu / 2;
                DirectionFirstLine = DirectionFirstLine.CrossProduct(stairs.BaseElevationLine.Direction);
                XYZ DirectionEndLine = (Sr.RunEndTangent / Sr.RunEndTangent.GetLength());

                if (Sr.Flipped == false)
                {
                    BaseMin = BaseMin + DirectionFirstLine;
                    DirectionEndLine = DirectionEndLine.CrossProduct(stairs.BaseElevationLine.Direction);
                }
                else if (Sr.Flipped == true)
                {
                    BaseMax = BaseMax - DirectionFirstLine;
                    DirectionEndLine = DirectionEndLine.CrossProduct(-stairs.BaseElevationLine.Direction);
                }

                EndMax = (EndMax + DirectionEndLine * sirkaSchodu);

                EndMin = EndMin - DirectionEndLine * sirkaSchodu;



                var startmax = Line.CreateBound(BaseMax, EndMax );
                var StartMin = Line.CreateBound(BaseMin, EndMin );
                double uhelNatoceni = Math.Atan2(Sr.RunEnd.Y - Sr.RunBase.Y, Sr.RunEnd.X - Sr.RunBase.X);
                List<Line> List = GetListOfGeomForUShape(stairs, sirkaSchodu, Sr);
                VykresleniUShape(List[0], List[1], uhelNatoceni, stairs, Sr, startSchody, konecSchody);
            }
            catch (Exception ex)
            {
                message.messagebox(ex.Message);
            }

        }




        /// <summary>
        /// L-shaped run: the lines come from GetListOfGeomForUShape, as in the U-shaped case.
        /// </summary>
        public static void LShapeStairs(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {
            double sirkaSchodu = stairs.ClearWidth;
            try
            {
                XYZ BaseMin = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, 0);
                XYZ BaseMax = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, 0);
                XYZ EndMax = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, 0);
                XYZ EndMin = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, 0);
                XYZ DirectionFirstLine = Sr.RunBaseTangent;
                // A zero-length tangent is kept as it is instead of being divided, which avoids
                // NaN coordinates. The offset then stays zero.
                DirectionFirstLine = DirectionFirstLine.GetLength() != 0 ? (DirectionFirstLine / DirectionFirstLine.GetLength()) * sirkaSchodu : DirectionFirstLine;
                DirectionFirstLine = DirectionFirstLine.CrossProduct(stairs.BaseElevationLine.Direction);
                XYZ DirectionEndLine = Sr.RunEndTangent;

                if (Sr.Flipped == false)
                {
                    // Revit lengths are in feet, so 1/12 is a one-inch shift.
                    BaseMin = BaseMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d) - DirectionFirstLine);
                    EndMax = EndMax - (-DirectionEndLine.CrossProduct(stairs.BaseElevationLine.Direction) * (1.0d / 12.0d) + DirectionEndLine * sirkaSchodu);
                    EndMin = EndMin - (-DirectionEndLine.CrossProduct(stairs.BaseElevationLine.Direction) * (1.0d / 12.0d) + DirectionEndLine * (1.0d / 12.0d));

                }
                else if (Sr.Flipped == true)
                {

                    BaseMax = BaseMax + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d) + DirectionFirstLine);
                    EndMax = EndMax - (-DirectionEndLine.CrossProduct(stairs.BaseElevationLine.Direction) * (1.0d / 12.0d) + DirectionEndLine * sirkaSchodu);
                    EndMin = EndMin - (-DirectionEndLine.CrossProduct(stairs.BaseElevationLine.Direction) * (1.0d / 12.0d) + DirectionEndLine * (1.0d / 12.0d));
                }


                var startmax = Line.CreateBound(BaseMax, EndMax);
                var StartMin = Line.CreateBound(BaseMin, EndMin);
                double uhelNatoceni = 0;
                List<Line> List = GetListOfGeomForUShape(stairs, sirkaSchodu, Sr);
                VykresleniLShape(List[0], List[1], uhelNatoceni, stairs, Sr, startSchody, konecSchody);
            }
            catch (Exception ex)
            {
                message.messagebox(ex.Message);
            }
        }


        /// <summary>
        /// Returns [min line, max line]. Callers rely on index 0 being the min line. Flipped picks
        /// which base corner moves by the half-width offset, while the end corners always move both
        /// ways.
        /// </summary>
        public static List<Line> GetListOfGeom(Stairs stairs, double sirkaSchodu, StairsRun Sr)
        {
            List<Line> List = new List<Line>();
            // The run's base tangent must be non-zero, because its length is the divisor.
            XYZ DirectionOfFirstLineStraight = Sr.RunBaseTangent / Sr.RunBaseTangent.GetLength() * sirkaSchodu / 2;
            DirectionOfFirstLineStraight = DirectionOfFirstLineStraight.CrossProduct(stairs.BaseElevationLine.Direction);
            XYZ BaseMin = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
            XYZ BaseMax = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
            XYZ EndMax = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
            XYZ EndMin = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
            if (Sr.Flipped == false)
            {
                BaseMin = BaseMin + DirectionOfFirstLineStraight;
                EndMax = EndMax + DirectionOfFirstLineStraight;
                EndMin = EndMin - DirectionOfFirstLineStraight;

            }
            else if (Sr.Flipped == true)
            {
                BaseMax = BaseMax - DirectionOfFirstLineStraight;
                EndMax = EndMax + DirectionOfFirstLineStraight;
                EndMin = EndMin - DirectionOfFirstLineStraight;
            }
            var startmax = Line.CreateBound(BaseMax , EndMax );
            var startMin = Line.CreateBound(BaseMin ,  EndMin);
            List.Add(startMin);
            List.Add(startmax );
            return List;
        }


        public static List<Line> GetListOfGeomForStraight(Stairs stairs, StairsRun Sr)
        {
            List<Line> List = new List<Line>();
            var BaseMin = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
            var BaseMax = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
            var EndMax = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
            var EndMin = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
            if (Sr.Flipped == false)
            {
                BaseMin = BaseMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));

            }
            else if (Sr.Flipped == true)
            {
                BaseMin = BaseMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
            }
            var startmax = Line.CreateBound(BaseMax, EndMax);
            var startMin = Line.CreateBound(BaseMin, EndMin);
            List.Add(startMin);
            List.Add(startmax);
            return List;
        }

        /// <summary>
        /// Same [min, max] order as GetListOfGeom, but the end corners are offset by a full clear
        /// width along the turned end tangent.
        /// </summary>
        public static List<Line> GetListOfGeomForUShape(Stairs stairs, double sirkaSchodu, StairsRun Sr)
        {
            List<Line> List = new List<Line>();
            XYZ DirectionOfFirstLineUShape = Sr.RunBaseTangent;
            DirectionOfFirstLineUShape = DirectionOfFirstLineUShape.GetLength() != 0 ? DirectionOfFirstLineUShape / DirectionOfFirstLineUShape.GetLength() * sirkaSchodu / 2 : DirectionOfFirstLineUShape;
            DirectionOfFirstLineUShape = DirectionOfFirstLineUShape.CrossProduct(stairs.BaseElevationLine.Direction);

            XYZ BaseMin = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
            XYZ BaseMax = new XYZ(Sr.RunBase.X, Sr.RunBase.Y, 0);
            XYZ EndMax = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
            XYZ EndMin = new XYZ(Sr.RunEnd.X, Sr.RunEnd.Y, 0);
            // Divides by the end tangent's length, so that tangent must be non-zero.
            XYZ DirectionOfEndLineUShape = Sr.RunEndTangent / Sr.RunEndTangent.GetLength();
            // These are exact double comparisons, so a branch is taken only when the values are
            // identical.
            if(Sr.RunEnd.GetAngleOfVectorFromXAxia() == Sr.RunBase.AngleTo(new XYZ(1,0,0)))
            {
                DirectionOfEndLineUShape = DirectionOfEndLineUShape.CrossProduct(stairs.BaseElevationLine.Direction);
            }
            if (Sr.Flipped == false)
            {
                BaseMin = BaseMin + DirectionOfFirstLineUShape;
                DirectionOfEndLineUShape = DirectionOfEndLineUShape.CrossProduct(stairs.BaseElevationLine.Direction);

                if (Sr.RunEnd.GetAngleOfVectorFromXAxia() == 90.0d.ConvertDegreesToRadians())
                {
                    EndMax = EndMax - DirectionOfEndLineUShape * sirkaSchodu;
                    EndMin = EndMin + DirectionOfEndLineUShape * sirkaSchodu;
                }
                else
                {
                    EndMax = EndMax + DirectionOfEndLineUShape * sirkaSchodu;
                    EndMin = EndMin - DirectionOfEndLineUShape * sirkaSchodu;
                }
            }
            else if (Sr.Flipped == true)
            {
                BaseMax = BaseMax - DirectionOfFirstLineUShape;
                if (Sr.RunEnd.GetAngleOfVectorFromXAxia() == 90.0d.ConvertDegreesToRadians())
                {
                    EndMax = EndMax - DirectionOfEndLineUShape * sirkaSchodu;
                    EndMin = EndMin + DirectionOfEndLineUShape * sirkaSchodu;
                }
                else
                {
                    EndMax = EndMax + DirectionOfEndLineUShape * sirkaSchodu;
                    EndMin = EndMin - DirectionOfEndLineUShape * sirkaSchodu;
                }
            }
            var startmax = Line.CreateBound(BaseMax, EndMax);
            var StartMin = Line.CreateBound(BaseMin, EndMin);
            List.Add(StartMin);
            List.Add(startmax);

            return List;
        }

        /// <summary>
        /// Each drawing method draws through one LabelOverArrowOver method. An exception inside it goes
        /// to the calling run method's catch, which shows the message.
        /// </summary>
        public static void VykresleniStraight(Line line, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {
            List<Line> AllGeom = GetListOfGeom(stairs, stairs.ClearWidth, Sr);
            // The arrow type is found by exact type name. If none is loaded, .Id throws and no
            // arrow is drawn for this run.
            ElementId IdOfFamily = GetFamilySymbol(Document, "Šipka - šipka trojúhelník CxIz K10-5").Id;

            LabelOverArrowOverStraight(line, angle, AllGeom[0], stairs, Sr, startSchody, konecSchody, IdOfFamily);
        }

        public static void VykresleniCircle(Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, Arc arcline, double radius, double uhelDelky, double uhelNatoceni, bool Flip, Line start, Line konec, Line SecondMax, Line SecondMin)
        {
            ElementId IdOfFamily = GetFamilySymbol(Document, "Šipka - šipka trojúhelník CxIz K10-5").Id;
            // The arrow sits on the straight chord between the arc's end points, not on the arc
            // itself.
            LabelOverArrowOverCircle(uhelNatoceni, Line.CreateBound(arcline.GetEndPoint(0), arcline.GetEndPoint(1)), stairs, Sr, startSchody, konecSchody, start, konec, radius, SecondMax, SecondMin, Flip, IdOfFamily);
        }

        public static void VykresleniUShape(Line StartLine, Line KonecLine, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {

            List<Line> AllGeom = GetListOfGeomForUShape(stairs, stairs.ClearWidth, Sr);
            ElementId IdOfFamily = GetFamilySymbol(Document, "Šipka - šipka trojúhelník CxIz K10-5").Id;

            LabelOverArrowOverUAndLShape(AllGeom[0], AllGeom[1], stairs, Sr, startSchody, konecSchody, IdOfFamily);

        }
        public static void VykresleniLShape(Line StartLine, Line KonecLine, double angle, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody)
        {
            List<Line> AllGeom = GetListOfGeomForUShape(stairs, stairs.ClearWidth, Sr);
           
            ElementId IdOfFamily = GetFamilySymbol(Document, "Šipka - šipka trojúhelník CxIz K10-5").Id;

            LabelOverArrowOverUAndLShape(AllGeom[0], AllGeom[1], stairs, Sr, startSchody, konecSchody, IdOfFamily);

        }

        /// <summary>
        /// Compares each FamilySymbol's own Name, not its family's name, and returns the first
        /// match or null.
        /// </summary>
        public static FamilySymbol GetFamilySymbol(Document document, string familyName)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfClass(typeof(FamilySymbol));
            foreach (FamilySymbol fs in collector)
            {
                if (fs.Name == familyName)
                {
                    return fs;
                }
            }

            return null;
        }

        /// <summary>
        /// Places the length and angle labels, the arrow symbol and the group, tags the group with
        /// the run id, then moves the run label inside a stairs edit scope.
        /// </summary>
        public static void LabelOverArrowOverStraight(Line line, double angle, Line straightLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, ElementId IdOfFamily)
        {
            
            XYZ BaseMin = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
            XYZ BaseMax = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
            XYZ EndMax = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
            XYZ EndMin = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
            if (Sr.Flipped == false)
            {
                BaseMin = BaseMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));

            }
            else if (Sr.Flipped == true)
            {
                BaseMin = BaseMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
            }

            // The labels, the arrow and the group are created in one transaction, committed before
            // the stairs edit scope starts (no transaction may be open then).
            Transaction Tr = new Transaction(Document, "Vytvoření");
            Tr.Start();
            // Both text types are looked up by fixed name and must exist in the document.
            TextNoteOptions options = new TextNoteOptions(Document.GetTextNoteType("Šipka-délka").Id);
            options.HorizontalAlignment = HorizontalTextAlignment.Justify;
            options.VerticalAlignment = VerticalTextAlignment.Middle;

            TextNoteOptions optionsA = new TextNoteOptions(Document.GetTextNoteType("Šipka-úhel").Id);
            optionsA.HorizontalAlignment = HorizontalTextAlignment.Left;
            optionsA.VerticalAlignment = VerticalTextAlignment.Middle;

            // For a run along (1,0,0), the length label direction is (0,-1,0) and the angle label
            // direction is (-1,0,0), back along the run.
            XYZ DirectionDelky = straightLine.Direction.CrossProduct(new XYZ(0, 0, 1));
            XYZ DirectionUhel = DirectionDelky.CrossProduct(new XYZ(0, 0, 1));
            // Above π the angle text aligns right. Below π both directions are reversed. Exactly π
            // changes neither.
            if (DirectionDelky.GetAngleOfVectorFromXAxia() > Math.PI)
            {
                optionsA.HorizontalAlignment = HorizontalTextAlignment.Right;
            }
            if (DirectionDelky.GetAngleOfVectorFromXAxia() < Math.PI)
            {
                DirectionDelky = DirectionDelky * -1;
                DirectionUhel = DirectionUhel * -1;

            }
            // Offsets come from the settings: Length along the perpendicular, and half of Radius
            // along DirectionUhel. For a horizontal line the direction is unit length, so Length
            // 1.2 places the label 1.2 feet from the origin.
            XYZ PointLabelDelka = line.Origin + (DirectionDelky * SavedData.Length.ToDouble()), PointLabelUhel = line.Origin + (DirectionUhel * SavedData.Radius.ToDouble() / 2);

            // Stable reference format is "<view UniqueId>:0:INSTANCE:<run id>:<start>#<end>". Run
            // 123 with indexes 2 and 10 ends in "123:2#10". Both references are built from the
            // same string.
            var ReferenceOfLabelDelka = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);
            var ReferenceOfArrow = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);

            // The labels are turned by the rotation of their options; the fourth argument of
            // TextNote.Create would be the note's width.
            options.Rotation = optionsA.Rotation = (angle - (Math.PI / 2)).GetPrecentOverSample();
            // With d as the run angle in degrees, the text is d % 360 + 90, plus 360 when |d| %
            // 360 + 90 exceeds 145. So d = -90 gives "360°" and d = 0 gives "90°".
            TextNote NoteDelky = TextNote.Create(Document, Document.ActiveView.Id, PointLabelDelka, (Math.Abs(angle.ConvertRadiansToDegrees()) % 360 + 90 > 145) ? ((angle.ConvertRadiansToDegrees() % 360 + 360 + 90).ToString() + "°") : ((angle.ConvertRadiansToDegrees() % 360 + 90f).ToString() + "°"), options);
            var UhelCeny = Math.Abs(angle.ConvertRadiansToDegrees()) % 360 + 90;
            TextNote NoteUhel = TextNote.Create(Document, Document.ActiveView.Id, PointLabelUhel, (UhelCeny > 145) ? ((angle.ConvertRadiansToDegrees() % 360 + 360 + 90).ToString() + "°") : ((angle.ConvertRadiansToDegrees() % 360 + 90f).ToString() + "°"), optionsA);

            // The cast throws if the placed instance is not an AnnotationSymbol.
            AnnotationSymbol Symbol = (AnnotationSymbol)Document.Create.NewFamilyInstance(straightLine, Document.GetElement(IdOfFamily) as FamilySymbol, Document.ActiveView);
            FamilyInstance Group = Document.Create.NewFamilyInstance(line, EnumerableExtension.AsEnumerable(NoteDelky.Id), NoteUhel.Id, Symbol.Symbol);
            // Writes extensible storage on the group, the arrow and the labels, so it needs the
            // transaction opened above.
            foreach (Element Linked in new Element[] { Group, Symbol, NoteDelky, NoteUhel })
                SchemaHelper.StoreElementIDtoElement(Sr.Id, Linked);
            
            Group.pinSymbol(Symbol);
            // When the group has a wpd_offset parameter it receives "runId:start:end", for example
            // "123:2:10".
            var Param = Group.GetParameters("wpd_offset");
            var value = Param.Where(Parame => Parame.Definition.Name == "wpd_offset");
            if (value.Count() != 0)
            {
                Param.First(Parame => Parame.Definition.Name == "wpd_offset").Set(Sr.Id + ":" + startSchody + ":" + konecSchody);
            }

            Tr.Commit();
             // Stairs components are edited inside a StairsEditScope. Each label move gets its own
             // transaction, and the scope commits with DravodexFailureTrigger handling failures.
             StairsEditScope stairsEditScope = new StairsEditScope(Document, "DRAVODEX");

            ElementId newStairsId = stairsEditScope.Start(Sr.ParentStairsId);
            using (Transaction transaction = new Transaction(Document, "DRAVODEX1"))
            {
                transaction.Start("Renewing the label");
                (Document.GetElement(ReferenceOfArrow) as StairsRunLabel).LabelLocation = new XYZ((BaseMax.X + EndMax.X) / 2, (BaseMax.Y + EndMax.Y) / 2, 0);
                transaction.Commit();
            }

            using (Transaction transaction = new Transaction(Document, "DRAVODEX2"))
            {
                transaction.Start("Renewing the label");
                (Document.GetElement(ReferenceOfLabelDelka) as StairsRunLabel).LabelLocation = new XYZ((BaseMin.X + EndMin.X) / 2, (BaseMin.Y + EndMin.Y) / 2, 0);
                transaction.Commit();

            }
            stairsEditScope.Commit(new DravodexFailureTrigger());
        }

        /// <summary>
        /// Circular-run counterpart of LabelOverArrowOverStraight, with label directions taken from
        /// the run centre.
        /// </summary>
        public static void LabelOverArrowOverCircle(double uhelNatoceni, Line straightLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, Line start, Line konec, double radius, Line SecondMax, Line SecondMin, bool Flip, ElementId IdOfFamily)
        {
            
                var BaseMin = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
                var BaseMax = new XYZ((Sr.Label as StairsRunLabel).TopLeft.X, (Sr.Label as StairsRunLabel).TopLeft.Y, (Sr.Label as StairsRunLabel).TopLeft.Z);
                var EndMax = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
                var EndMin = new XYZ((Sr.Label as StairsRunLabel).BottomRight.X, (Sr.Label as StairsRunLabel).BottomRight.Y, (Sr.Label as StairsRunLabel).BottomRight.Z);
                if (Sr.Flipped == false)
            {
                BaseMin = BaseMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin - (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));

            }
            else if (Sr.Flipped == true)
            {
                BaseMin = BaseMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMax = EndMax + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
                EndMin = EndMin + (stairs.BaseElevationLine.Direction * (1.0d / 12.0d));
            }
                                                

            Transaction Tr = new Transaction(Document, "Vytvoření-test");
            Tr.Start();
            TextNoteOptions options = new TextNoteOptions(Document.GetTextNoteType("Šipka-délka").Id);
                options.HorizontalAlignment = HorizontalTextAlignment.Justify;
                options.VerticalAlignment = VerticalTextAlignment.Middle;

                TextNoteOptions optionsA = new TextNoteOptions(Document.GetTextNoteType("Šipka-úhel").Id);
                optionsA.HorizontalAlignment = HorizontalTextAlignment.Left;
                optionsA.VerticalAlignment = VerticalTextAlignment.Middle;



                // These vectors are not normalised, so their length is the arc radius and the
                // offsets scale with it. A centre at (0,0) and chord start at (5,0) give (0,-5,0)
                // for the length label and (-5,0,0), toward the centre, for the angle label.
                // Length 1.2 then puts the label 6 away.
                XYZ DirectionDelky = straightLine.Tessellate()[0] - Sr.Centre;
                DirectionDelky = DirectionDelky.CrossProduct(new XYZ(0, 0, 1));

                XYZ DirectionUhel = DirectionDelky.CrossProduct(new XYZ(0, 0, 1));
                // The incoming Flip is replaced: a negative angle flips. When RunEnd and RunBase
                // point exactly opposite, the run's Flipped flag decides instead, inverted.
                Flip = uhelNatoceni < 0 ? true : false;
                if (Sr.RunEnd.AngleTo(Sr.RunBase) == Math.PI)
                {
                    Flip = Sr.Flipped == true ? false : true;
                }
                if (Flip == false)
                {
                    DirectionUhel = DirectionUhel * -1;

                }
                else
                {
                    DirectionDelky = DirectionDelky * -1;
                    optionsA.HorizontalAlignment = HorizontalTextAlignment.Right;
                }
                XYZ PointLabelDelka = DirectionDelky * (SavedData.Length.ToDouble()) + straightLine.Tessellate()[0], PointLabelUhel = DirectionUhel * (SavedData.Radius.ToDouble() / 2) + straightLine.Tessellate()[0];

                var ReferenceOfLabelDelka = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);
                var ReferenceOfArrow = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);

                options.Rotation = optionsA.Rotation = (uhelNatoceni * (Flip == false ? 1 : -1)) + Math.PI / 2;
                // With d as the angle in degrees, the text is |d| - 90, so d = 120 gives "30°".
                // Both labels show the same value.
                TextNote NoteDelky = TextNote.Create(Document, Document.ActiveView.Id, PointLabelDelka, ((Math.Abs(uhelNatoceni.ConvertRadiansToDegrees()) - 90f).ToString() + "°"), options);
                TextNote NoteUhel = TextNote.Create(Document, Document.ActiveView.Id, PointLabelUhel, ((Math.Abs(uhelNatoceni.ConvertRadiansToDegrees()) - 90f).ToString() + "°"), optionsA);
                AnnotationSymbol Symbol = (AnnotationSymbol)Document.Create.NewFamilyInstance(straightLine, Document.GetElement(IdOfFamily) as FamilySymbol, Document.ActiveView);
                FamilyInstance Group = Document.Create.NewFamilyInstance(straightLine, EnumerableExtension.AsEnumerable(NoteDelky.Id), NoteUhel.Id, Symbol.Symbol);
                foreach (Element Linked in new Element[] { Group, Symbol, NoteDelky, NoteUhel })
                    SchemaHelper.StoreElementIDtoElement(Sr.Id, Linked);

                Group.pinSymbol(Symbol);

                var Param = Group.GetParameters("wpd_offset");
                var value = Param.Where(Parame => Parame.Definition.Name == "wpd_offset");
                if (value.Count() != 0)
                {
                    Param.First(Parame => Parame.Definition.Name == "wpd_offset").Set(Sr.Id + ":" + startSchody + ":" + konecSchody);
                }

                Tr.Commit();
                // As for the other runs, the labels are moved inside a StairsEditScope.
                StairsEditScope stairsEditScope = new StairsEditScope(Document, "DRAVODEX");
                stairsEditScope.Start(Sr.ParentStairsId);
                using (Transaction transaction = new Transaction(Document, "DRAVODEX"))
                {
                    transaction.Start("Renewing the label");
                    (Document.GetElement(ReferenceOfArrow) as StairsRunLabel).LabelLocation = new XYZ((BaseMax.X + EndMax.X) / 2, (BaseMax.Y + EndMax.Y) / 2, 0);
                    transaction.Commit();
                }

                using (Transaction transaction = new Transaction(Document, "DRAVODEX1"))
                {
                    transaction.Start("Renewing the label");
                    (Document.GetElement(ReferenceOfLabelDelka) as StairsRunLabel).LabelLocation = new XYZ((BaseMin.X + EndMin.X) / 2, (BaseMin.Y + EndMin.Y) / 2, 0);
                    transaction.Commit();
                }
                stairsEditScope.Commit(new DravodexFailureTrigger());
            
        }

        /// <summary>
        /// U and L runs: one length and angle label pair sits at each line's origin, offset
        /// perpendicular to that line, with the arrow along the end line.
        /// </summary>
        public static void LabelOverArrowOverUAndLShape(Line Startline, Line KonecLine, Stairs stairs, StairsRun Sr, int startSchody, int konecSchody, ElementId IdOfFamily)
        {
            XYZ BaseMin = Startline.Origin;
            XYZ BaseMax = Startline.Origin;
            XYZ EndMax = KonecLine.Origin;
            XYZ EndMin = KonecLine.Origin;

            Transaction Tr = new Transaction(Document, "Vytvoření-test");
            Tr.Start();
            TextNoteOptions options = new TextNoteOptions(Document.GetTextNoteType("Šipka-délka").Id);
            options.HorizontalAlignment = HorizontalTextAlignment.Justify;
            options.VerticalAlignment = VerticalTextAlignment.Middle;

            TextNoteOptions optionsA = new TextNoteOptions(Document.GetTextNoteType("Šipka-úhel").Id);
            optionsA.HorizontalAlignment = HorizontalTextAlignment.Left;
            optionsA.VerticalAlignment = VerticalTextAlignment.Middle;

            XYZ DirectionDelky = Startline.Direction.CrossProduct(new XYZ(0, 0, -1));

            XYZ DirectionDelky2 = KonecLine.Direction.CrossProduct(new XYZ(0, 0, 1));

            // The angle label uses the same perpendicular as the length label, at half the Radius
            // setting.
            XYZ PointLabelDelka = DirectionDelky * SavedData.Length.ToDouble() + Startline.Origin, PointLabelUhel = DirectionDelky * (SavedData.Radius.ToDouble() / 2) + Startline.Origin;
            XYZ PointLabelDelka2 = DirectionDelky2 * SavedData.Length.ToDouble() + KonecLine.Origin, PointLabelUhel2 = DirectionDelky2 * (SavedData.Radius.ToDouble() / 2) + KonecLine.Origin;

            var ReferenceOfLabelDelka = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);
            var ReferenceOfArrow = Reference.ParseFromStableRepresentation(Document, Document.ActiveView.UniqueId + ":0:INSTANCE:" + Sr.Id.ToString() + ":" + startSchody + "#" + konecSchody);


            // Plan heading between the two line origins, from 0 to 180°. At 90° or more the label
            // shows 180 minus the heading, so 135° shows "45°".
            options.Rotation = optionsA.Rotation = Math.PI / 2;
            double uhelCeny = Math.Abs(Math.Atan2(KonecLine.Origin.Y - Startline.Origin.Y, KonecLine.Origin.X - Startline.Origin.X)).ConvertRadiansToDegrees();
            TextNote NoteDelky = TextNote.Create(Document, Document.ActiveView.Id, PointLabelDelka, (uhelCeny >= 90f ? (180.0f - uhelCeny).ToString() + "°" : ((uhelCeny).ConvertDegreesToRadians().ConvertRadiansToDegrees()).ToString() + "°"), options);
            TextNote NoteUhel = TextNote.Create(Document, Document.ActiveView.Id, PointLabelUhel, (uhelCeny >= 90f ? (180.0f - uhelCeny).ToString() + "°" : ((uhelCeny).ConvertDegreesToRadians().ConvertRadiansToDegrees()).ToString() + "°"), optionsA);

            TextNote Note2Delky = TextNote.Create(Document, Document.ActiveView.Id, PointLabelDelka2, (uhelCeny >= 90f ? (180.0f - uhelCeny).ToString() + "°" : ((uhelCeny).ConvertDegreesToRadians().ConvertRadiansToDegrees()).ToString() + "°"), options);
            TextNote Note2Uhel = TextNote.Create(Document, Document.ActiveView.Id, PointLabelUhel2, (uhelCeny >= 90f ? (180.0f - uhelCeny).ToString() + "°" : ((uhelCeny).ConvertDegreesToRadians().ConvertRadiansToDegrees()).ToString() + "°"), optionsA);

            AnnotationSymbol Symbol = (AnnotationSymbol)Document.Create.NewFamilyInstance(KonecLine, Document.GetElement(IdOfFamily) as FamilySymbol, Document.ActiveView);
            FamilyInstance Group = Document.Create.NewFamilyInstance(KonecLine, EnumerableExtension.AsEnumerable(NoteDelky.Id, Note2Delky.Id), NoteUhel.Id, Symbol.Symbol);
            foreach (Element Linked in new Element[] { Group, Symbol, NoteDelky, NoteUhel, Note2Delky, Note2Uhel })
                SchemaHelper.StoreElementIDtoElement(Sr.Id, Linked);

            Group.pinSymbol(Symbol);

            var Param = Group.GetParameters("wpd_offset");
            var value = Param.Where(Parame => Parame.Definition.Name == "wpd_offset");
            if (value.Count() != 0)
            {
                Param.First(Parame => Parame.Definition.Name == "wpd_offset").Set(Sr.Id + ":" + startSchody + ":" + konecSchody);
            }
            
            Tr.Commit();
             StairsEditScope stairsEditScope = new StairsEditScope(Document, "DRAVODEX");
            stairsEditScope.Start(Sr.ParentStairsId);

            using (Transaction transaction = new Transaction(Document, "DRAVODEX1"))
            {
                transaction.Start("Renewing the label");
                (Document.GetElement(ReferenceOfArrow) as StairsRunLabel).LabelLocation = new XYZ((EndMax.X + BaseMax.X) / 2, (BaseMax.Y + EndMax.Y) / 2, 0);
                transaction.Commit();
            }
            using (Transaction transaction = new Transaction(Document, "DRAVODEX23"))
            {
                transaction.Start("Renewing the label");
                (Document.GetElement(ReferenceOfLabelDelka) as StairsRunLabel).LabelLocation = new XYZ((BaseMin.X + EndMin.X) / 2, (BaseMin.Y + EndMin.Y) / 2, 0);
                transaction.Commit();
            }
            stairsEditScope.Commit(new DravodexFailureTrigger());


        }

        /// <summary>
        /// Opens its own transaction, so no other transaction may be open when this is called.
        /// </summary>
        public static void DeletePreviouseArrow(ElementId EleId)
        {
            Transaction Tr = new Transaction(Document, "Smazání");

            Tr.Start();
            DeleteOldGroup(EleId);

            Tr.Commit();
        }

        public static void DeleteOldGroup(ElementId EleId)
        {
            // The elements whose stored link is the run id.
            FilteredElementCollector collector = new FilteredElementCollector(Document);
            collector.WhereElementIsNotElementType();
            ICollection<ElementId> result = collector.Where(x => EleId.Equals(SchemaHelper.ReadElementIDfromElement(x))).Select(x => x.Id).ToList();
            // Text notes are deleted before family instances. An id already removed by the first
            // Delete resolves to null and is skipped. The Count checks keep Delete from being
            // called with nothing to delete.
            if (result.Where(x => (Document.GetElement(x) is TextNote)).Count() != 0)
            {
                Document.Delete(result.Where(x => (Document.GetElement(x) is TextNote)).ToArray());
            }
            if (result.Where(x => (Document.GetElement(x) is FamilyInstance)).Count() != 0)
            {
                Document.Delete(result.Where(x => (Document.GetElement(x) is FamilyInstance)).ToArray());
            }
        }
    }
}
