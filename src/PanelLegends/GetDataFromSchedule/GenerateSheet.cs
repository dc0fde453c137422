using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
            // The schedule's elements: each one, or the first of each type.
            List<Element> elements = new FilteredElementCollector(document, viewSchedules.ID).ToElements().ToList();
            if (instance)
            {
                return elements;
            }
            return elements.GroupBy(e => e.GetTypeId()).Select(g => g.First()).ToList();
        }
        /// <summary>
        /// NoInlining keeps each method as its own call frame, so it appears by name in stack
        /// traces. The legend view that holds a legend component, or null when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static View GetLegendView(Document document)
        {
            List<ElementId> owners = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_LegendComponents).ToElements().Select(e => e.OwnerViewId).ToList();
            return new FilteredElementCollector(document).OfClass(typeof(View)).ToElements().OfType<View>()
                .FirstOrDefault(v => v.ViewType == ViewType.Legend && !v.IsTemplate && owners.Contains(v.Id));
        }

        /// <summary>
        /// Duplicates the legend with its detailing; elementIDToReplace is the legend component of the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static View DuplicateLegend(Document document, View viewLegend, out ElementId elementIDToReplace)
        {
            View newLegend = (View)document.GetElement(viewLegend.Duplicate(ViewDuplicateOption.WithDetailing));
            elementIDToReplace = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_LegendComponents).ToElements()
                .First(e => e.OwnerViewId == newLegend.Id).Id;
            return newLegend;
        }

        /// <summary>
        /// Z vybraneho elementu (instancie, system family alebo legenda komponent) vytvori v legende novy komponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateLegendComponent(Document document, ElementId existingLegendComponentID, ElementId sourceID, View legendView, ViewTypes viewType, ref double sirka, ElementId textNoteTypeID, string headerText, ref double vyskaRozdil, DimensionType dimType)
        {
            Element source = document.GetElement(sourceID);
            ElementId typeID = source is ElementType ? sourceID
                : source.Category?.BuiltInCategory == BuiltInCategory.OST_LegendComponents ? source.get_Parameter(BuiltInParameter.LEGEND_COMPONENT).AsElementId()
                : source.GetTypeId();
            Element component = document.GetElement(existingLegendComponentID);
            component.get_Parameter(BuiltInParameter.LEGEND_COMPONENT).Set(typeID);
            component.get_Parameter(BuiltInParameter.LEGEND_COMPONENT_VIEW).Set((int)viewType);
            document.Regenerate();

            // Width and height of the new component; the header stands above it, the dimension below.
            BoundingBoxUV bb = GetRealBB(component, legendView);
            sirka = bb.Max.U - bb.Min.U;
            vyskaRozdil = bb.Max.V - bb.Min.V;
            TextNote.Create(document, legendView.Id, new XYZ(bb.Min.U, bb.Max.V, 0), headerText, textNoteTypeID);
            if (dimType != null)
            {
                AddDimension(document, legendView, component, sirka, bb.Min.V, dimType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundingBoxUV GetRealBB(Element NewElement, View legendView)
        {
            BoundingBoxXYZ bb = NewElement.get_BoundingBox(legendView);
            return new BoundingBoxUV(bb.Min.X, bb.Min.Y, bb.Max.X, bb.Max.Y);
        }

        /// <summary>
        /// Places every legend on a sheet that is deleted again, to measure the viewports, and
        /// lays their centres out row by row within the title block, downwards without end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<ViewPortXY> CreateTestSheetWithAllLegends(Document document, TitleBlocks titleBlock, List<Element> ElementIdList)
        {
            ObservableCollection<ViewPortXY> viewPortXY = new ObservableCollection<ViewPortXY>();
            ViewSheet testSheet = ViewSheet.Create(document, titleBlock.ID);
            CheckSpaceInTitleBlock(document, testSheet, out BoundingBoxUV bbUV, out BoundingBoxUV bbUVOfMini);
            List<ElementId> toDelete = new List<ElementId>();
            double x = bbUV.Min.U;
            double y = bbUV.Max.V;
            double rowHeight = 0;
            foreach (Element legend in ElementIdList)
            {
                Viewport viewport = Viewport.Create(document, testSheet.Id, legend.Id, XYZ.Zero);
                toDelete.Add(viewport.Id);
                Outline outline = viewport.GetBoxOutline();
                double width = outline.MaximumPoint.X - outline.MinimumPoint.X;
                double height = outline.MaximumPoint.Y - outline.MinimumPoint.Y;
                if (x + width > bbUV.Max.U && x > bbUV.Min.U)
                {
                    x = bbUV.Min.U;
                    y -= rowHeight;
                    rowHeight = 0;
                }
                viewPortXY.Add(new ViewPortXY { ViewPortX = x + width / 2, ViewPortY = y - height / 2 });
                x += width;
                rowHeight = Math.Max(rowHeight, height);
            }
            toDelete.Add(testSheet.Id);
            document.Delete(toDelete);
            return viewPortXY;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateFirstSheetWithLegends(Document document, TitleBlocks titleBlock, List<Element> ElementIdList, string SheetName, ObservableCollection<ViewPortXY> viewPortXY, string SheetNumber)
        {
            CreateMoreSheetWithLegends(0, 1, document, titleBlock, ElementIdList, SheetName, viewPortXY, SheetNumber);
        }
        /// <summary>
        /// Puts the legends from aktual_ele on a new sheet, their rows moved up to the title block's
        /// top, and goes on with a next sheet from the first legend that does not fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMoreSheetWithLegends(int aktual_ele, int sheet_counter, Document document, TitleBlocks titleBlock, List<Element> ElementIdList, string SheetName, ObservableCollection<ViewPortXY> viewPortXY, string SheetNumber)
        {
            ViewSheet sheet = ViewSheet.Create(document, titleBlock.ID);
            sheet.Name = SheetName;
            if (!string.IsNullOrEmpty(SheetNumber))
            {
                sheet.SheetNumber = sheet_counter == 1 ? SheetNumber : SheetNumber + "-" + sheet_counter;
            }
            CheckSpaceInTitleBlock(document, sheet, out BoundingBoxUV bbUV, out BoundingBoxUV bbUVOfMini);
            double shift = 0;
            for (int i = aktual_ele; i < ElementIdList.Count; i++)
            {
                Viewport viewport = Viewport.Create(document, sheet.Id, ElementIdList[i].Id, new XYZ(viewPortXY[i].ViewPortX, viewPortXY[i].ViewPortY + shift, 0));
                Outline outline = viewport.GetBoxOutline();
                if (i == aktual_ele)
                {
                    shift = bbUV.Max.V - outline.MaximumPoint.Y;
                    viewport.SetBoxCenter(viewport.GetBoxCenter() + new XYZ(0, shift, 0));
                }
                else if (outline.MinimumPoint.Y < bbUV.Min.V)
                {
                    document.Delete(viewport.Id);
                    CreateMoreSheetWithLegends(i, sheet_counter + 1, document, titleBlock, ElementIdList, SheetName, viewPortXY, SheetNumber);
                    return;
                }
            }
        }
        /// <summary>
        /// A dimension of the element's width along its bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDimension(Document document, View view, Element element, double sirka, double bottomhigh, DimensionType dimType)
        {
            BoundingBoxUV bb = GetRealBB(element, view);
            ReferenceArray references = new ReferenceArray();
            references.Append(new Reference(element));
            references.Append(new Reference(element));
            Line line = Line.CreateBound(new XYZ(bb.Min.U, bottomhigh, 0), new XYZ(bb.Min.U + sirka, bottomhigh, 0));
            Dimension dimension = document.Create.NewDimension(view, line, references);
            dimension.DimensionType = dimType;
        }
        /// <summary>
        /// Metoda pre vytvorenie noveho listu s TitleBlockom a vytovrenie viewportu na umiestenie legend do noveho listu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateSheetWithSchedule(Document document, ViewSchedules ViewSchedule, TitleBlocks TitleBlock, string SheetName, string SheetNumber)
        {
            ViewSheet sheet = ViewSheet.Create(document, TitleBlock.ID);
            sheet.Name = SheetName;
            if (!string.IsNullOrEmpty(SheetNumber))
            {
                sheet.SheetNumber = SheetNumber;
            }
            CheckSpaceInTitleBlock(document, sheet, out BoundingBoxUV bbUV, out BoundingBoxUV bbUVOfMini);
            ScheduleSheetInstance.Create(document, sheet.Id, ViewSchedule.ID, new XYZ(bbUV.Min.U, bbUV.Max.V, 0));
        }
        /// <summary>
        /// Metoda, ktora zisti aj velkost titleblocku aj velkost miniatury titleblocku
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckSpaceInTitleBlock(Document document, Autodesk.Revit.DB.ViewSheet vs, out BoundingBoxUV bbUV, out BoundingBoxUV bbUVOfMini)
        {
            // The title block placed on the sheet, and the sheet's outline.
            Element titleBlock = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_TitleBlocks).WhereElementIsNotElementType().ToElements()
                .First(e => e.OwnerViewId == vs.Id);
            bbUV = GetRealBB(titleBlock, vs);
            bbUVOfMini = vs.Outline;
        }
    }


}
