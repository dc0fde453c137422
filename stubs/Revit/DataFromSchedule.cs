// Stand-in for Revit's API (sheets, viewports, schedules on sheets, outlines, dimension types), written from this project's calls.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxUV
    {
        public BoundingBoxUV() : this(0, 0, 0, 0) { }
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; }
        public UV Max { get; set; }
    }

    public partial class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
    }

    public partial class View
    {
        /// <summary>On paper: the boxes of the elements the view owns, divided by its scale.</summary>
        public BoundingBoxUV Outline
        {
            get
            {
                var boxes = Document.Elements.Where(e => e.OwnerViewId == Id).Select(e => e.get_BoundingBox(this)).Where(b => b != null).ToList();
                if (boxes.Count == 0)
                    return new BoundingBoxUV();
                return new BoundingBoxUV(boxes.Min(b => b.Min.X) / Scale, boxes.Min(b => b.Min.Y) / Scale, boxes.Max(b => b.Max.X) / Scale, boxes.Max(b => b.Max.Y) / Scale);
            }
        }
    }

    /// <summary>A sheet: its title block is an instance that the sheet owns, as large as its type's sheet width and height.</summary>
    public partial class ViewSheet
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; Scale = 1; }

        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            document.CheckModifiable();
            var number = document.Elements.OfType<ViewSheet>().Count() + 1;
            while (document.Elements.OfType<ViewSheet>().Any(s => s.SheetNumber == number.ToString()))
                number++;
            var sheet = document.AddElement(new ViewSheet { Name = "Unnamed", SheetNumber = number.ToString() });
            if (document.GetElement(titleBlockTypeId) is FamilySymbol titleBlock)
            {
                var width = titleBlock.get_Parameter(BuiltInParameter.SHEET_WIDTH)?.AsDouble() ?? 0;
                var height = titleBlock.get_Parameter(BuiltInParameter.SHEET_HEIGHT)?.AsDouble() ?? 0;
                document.AddElement(new FamilyInstance { Name = titleBlock.Name, Category = titleBlock.Category, TypeId = titleBlock.Id, OwnerViewId = sheet.Id, BoundingBox = new BoundingBoxXYZ { Max = new XYZ(width, height, 0) } });
            }
            return sheet;
        }
    }

    /// <summary>A view on a sheet: its box is the view's outline around its centre.</summary>
    public partial class Viewport
    {
        XYZ center;

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            document.CheckModifiable();
            return document.AddElement(new Viewport { SheetId = viewSheetId, ViewId = viewId, OwnerViewId = viewSheetId, center = point });
        }

        public XYZ GetBoxCenter() => center;

        public Outline GetBoxOutline()
        {
            var outline = ((View)Document.GetElement(ViewId)).Outline;
            var half = new XYZ((outline.Max.U - outline.Min.U) / 2, (outline.Max.V - outline.Min.V) / 2, 0);
            return new Outline(center - half, center + half);
        }
    }

    public partial class ScheduleSheetInstance : Element
    {
        public ElementId ScheduleId { get; private set; }
        public XYZ Point { get; private set; }

        public static ScheduleSheetInstance Create(Document document, ElementId viewSheetId, ElementId scheduleId, XYZ origin)
        {
            document.CheckModifiable();
            return document.AddElement(new ScheduleSheetInstance { ScheduleId = scheduleId, Point = origin, OwnerViewId = viewSheetId });
        }
    }

    public partial class DimensionType : ElementType { }

    public partial class Dimension
    {
        public DimensionType DimensionType { get; set; }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Viewport
    {
        public void SetBoxCenter(XYZ newCenterPoint)
        {
            Document.CheckModifiable();
            center = newCenterPoint;
        }
    }
}
