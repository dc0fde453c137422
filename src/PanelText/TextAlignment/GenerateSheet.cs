#region NameSpaces
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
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

        }
        #endregion

        #region TextNote
        // Funkce pro samotné generování TextNote 
        public static void TextNoteGen(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu)
        {
            // generování TextNote
        }
        #endregion

        #region IndependentTag
        // Funkce pro samotné generování IndependentTag 
        public static void IndependentTagGen(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // generování IndependentTag
        }
        #endregion

        #region Vytvoření kolmé linie 
        public static void LineGenKolmo(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // kreslení čar kolmých k předmětu
        }
        #endregion

        #region Vytvoření podélné linie 
        public static void LineGenPodel(Element el, TextAlignmentForm p, List<SeznamElementu> seznamElementu, XYZ StartPoint)
        {
            // kreslení čar podélně k předmětu
        }
        #endregion
        #endregion

        #endregion
    }
}
