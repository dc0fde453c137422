#region NameSpaces
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    internal class GenerateSheet
    {
        #region PROPs
        /// <summary>
        /// Static fields are shared by every caller and survive between command runs, so a value
        /// set in one run stays until overwritten.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;
        public static View ActiveView;
        #endregion

        #region Methods
        //VSTUP PRO VŠECHNY SOUBORY


        public static void Start(UIApplication uiApplication)
        {
            // ZISKANI VSECH DULEZITÝCH INFORMACI Z dat z Revitu
            InitializeProperties(uiApplication);
        }
        /// <summary>
        /// Private, so callers go through Start, which only forwards here.
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            ActiveView = UIDocument.ActiveView;
        }

        /// <summary>
        /// Where the alignment starts: a detail line's start point, else the corner of the
        /// element's box in the view.
        /// </summary>
        public static XYZ GetStartPoint(Element el)
        {
            if (el is CurveElement line)
                return line.GeometryCurve.GetEndPoint(0);
            return el.get_BoundingBox(ActiveView).Min;
        }

        /// <summary>
        /// An element to align: its box in the view, measured along the view's right and up
        /// directions, and how far it lies from the start point.
        /// </summary>
        public static SeznamElementu GetSeznamElementu(Element el, XYZ startPoint)
        {
            BoundingBoxXYZ box = el.get_BoundingBox(ActiveView);
            XYZ size = box.Max - box.Min;
            return new SeznamElementu
            {
                Element = el,
                StartPoint = box.Min,
                DistanceFromStart = box.Min.DistanceTo(startPoint),
                Sirka = System.Math.Abs(size.DotProduct(ActiveView.RightDirection)),
                Vyska = System.Math.Abs(size.DotProduct(ActiveView.UpDirection))
            };
        }

        /// <summary>
        /// Lines the elements up from the start point, nearest first: each after the one before in
        /// the direction along, with the offset before it, and its start, centre or end on the
        /// first element's start, centre or end across.
        /// </summary>
        private static void Arrange(List<SeznamElementu> seznamElementu, XYZ start, XYZ along, XYZ across, double acrossSize, TextAlignmentForm p)
        {
            bool alongIsRight = System.Math.Abs(along.DotProduct(ActiveView.RightDirection)) > 0.5;
            // A box is placed by its corner nearest the view's bottom left, so going left or down
            // the corner lies a whole length further on.
            bool backwards = along.DotProduct(ActiveView.RightDirection + ActiveView.UpDirection) < 0;
            double distance = p.Odsazeni;
            foreach (SeznamElementu item in seznamElementu.OrderBy(s => s.DistanceFromStart))
            {
                double length = alongIsRight ? item.Sirka : item.Vyska;
                double width = alongIsRight ? item.Vyska : item.Sirka;
                double shift = p.zarovnaniNa == 1 ? (acrossSize - width) / 2 : p.zarovnaniNa == 2 ? acrossSize - width : 0;
                XYZ target = start + along * (backwards ? distance + length : distance) + across * shift;
                ElementTransformUtils.MoveElement(Document, item.Element.Id, target - item.StartPoint);
                item.StartPoint = target;
                distance += length + p.Odsazeni;
            }
        }

        #region Select function
        public static void Select(Element el)
        {
            // interface for selection filter
        }
        #endregion

        #region Generování Linií, TextNotes, IndependentTag 

        #region Generator
        /// <summary>
        /// All generators take the dialog as p and the shared element list; only TextNoteGen has no
        /// StartPoint parameter.
        /// </summary>
        public static void Generate(TextAlignmentForm p, Element el, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            switch (p.selectedEl)
            {
                case SelectedEl.TextNote:
                    TextNoteGen(el, p, seznamElementu);
                    break;
                case SelectedEl.IndependentTag:
                    IndependentTagGen(el, p, seznamElementu, StartPoint);
                    break;
                default:
                    if (p.kolmo)
                        LineGenKolmo(el, p, seznamElementu, StartPoint);
                    else
                        LineGenPodel(el, p, seznamElementu, StartPoint);
                    break;
            }
        }
        #endregion

        #region TextNote
        // Funkce pro samotné generování TextNote 
        public static void TextNoteGen(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu)
        {
            // generování TextNote
            IndependentTagGen(el, p, seznamElementu, GetStartPoint(el));
        }
        #endregion

        #region IndependentTag
        // Funkce pro samotné generování IndependentTag 
        public static void IndependentTagGen(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // generování IndependentTag: kolmo stacks the elements below the first one, podél
            // sets them beside it.
            SeznamElementu first = GetSeznamElementu(el, StartPoint);
            if (p.kolmo)
                Arrange(seznamElementu, StartPoint, -ActiveView.UpDirection, ActiveView.RightDirection, first.Sirka, p);
            else
                Arrange(seznamElementu, StartPoint + ActiveView.RightDirection * first.Sirka, ActiveView.RightDirection, ActiveView.UpDirection, first.Vyska, p);
        }
        #endregion

        #region Vytvoření kolmé linie 
        public static void LineGenKolmo(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // kreslení čar kolmých k předmětu: the elements line up across the line, from its start
            XYZ direction = ((Line)((CurveElement)el).GeometryCurve).Direction;
            Arrange(seznamElementu, StartPoint, ActiveView.ViewDirection.CrossProduct(direction).Normalize(), direction, 0, p);
        }
        #endregion

        #region Vytvoření podélné linie 
        public static void LineGenPodel(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // kreslení čar podélně k předmětu: the elements line up along the line, from its start
            XYZ direction = ((Line)((CurveElement)el).GeometryCurve).Direction;
            Arrange(seznamElementu, StartPoint, direction, ActiveView.ViewDirection.CrossProduct(direction).Normalize(), 0, p);
        }
        #endregion
        #endregion

        #endregion
    }
}
