using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Controls;

    /// <summary>
    /// Static helpers only; the class declares no fields, so no state carries over between calls.
    /// </summary>
    internal class GenerateSheet
    {
        //--------------------------------------------GET DATA FROM SCHEDULE-------------------------------------------------
        /// <summary>
        /// Instance -> ted to nie je potrebne , len konvencia
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Element> GetDataFromSchedule(bool instance, Document document, ViewSchedules viewSchedules)
        {
            // Returns null rather than an empty list, so callers must test for null before
            // iterating the result.
            return null;
        }
        /// <summary>
        /// NoInlining keeps each method as its own call frame, so it appears by name in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static View GetLegendView(Document document)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static View DuplicateLegend(Document document, View viewLegend, out ElementId elementIDToReplace)
        {
            // C# requires an out parameter to be assigned on every return path, hence the explicit
            // null.
            elementIDToReplace = null;
            return null;
        }

        /// <summary>
        /// Z vybraneho elementu (instancie, system family alebo legenda komponent) vytvori v legende novy komponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateLegendComponent(Document document, ElementId existingLegendComponentID, ElementId sourceID, View legendView, ViewTypes viewType, ref double sirka, ElementId textNoteTypeID, string headerText, ref double vyskaRozdil, DimensionType dimType)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBoxUV GetRealBB(Element NewElement, View legendView)
        {
            // Returns null, so reading Min or Max from the result throws NullReferenceException.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ViewPortXY> CreateTestSheetWithAllLegends(Document document, TitleBlocks titleBlock, List<Element> ElementIdList)
        {
            // Returns null rather than an empty ObservableCollection; callers must test for null
            // before binding or iterating.
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateFirstSheetWithLegends(Document document, TitleBlocks titleBlock, List<Element> ElementIdList, string SheetName, ObservableCollection<ViewPortXY> viewPortXY, string SheetNumber)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMoreSheetWithLegends(int aktual_ele, int sheet_counter, Document document, TitleBlocks titleBlock, List<Element> ElementIdList, string SheetName, ObservableCollection<ViewPortXY> viewPortXY, string SheetNumber)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDimension(Document document, View view, Element element, double sirka, double bottomhigh, DimensionType dimType)
        {
        }
        /// <summary>
        /// Metoda pre vytvorenie noveho listu s TitleBlockom a vytovrenie viewportu na umiestenie legend do noveho listu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateSheetWithSchedule(Document document, ViewSchedules ViewSchedule, TitleBlocks TitleBlock, string SheetName, string SheetNumber)
        {
        }
        /// <summary>
        /// Metoda, ktora zisti aj velkost titleblocku aj velkost miniatury titleblocku
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckSpaceInTitleBlock(Document document, Autodesk.Revit.DB.ViewSheet vs, out BoundingBoxUV bbUV, out BoundingBoxUV bbUVOfMini)
        {
            // Both out boxes get fresh BoundingBoxUV objects, so callers always receive non-null
            // values whatever sheet is passed.
            bbUV = new BoundingBoxUV();
            bbUVOfMini = new BoundingBoxUV();
        }
    }


}
