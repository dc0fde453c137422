using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// The sheet work of a settings entry: each sheet (by its id) gets the format of its title block written to the
    /// entry's project parameter, on the sheet and on the title block.
    /// </summary>
    public static class SheetExtensions
    {
        public static Format GetFormat(this Document document, DocumentSettingInfo setting)
        {
            return new Format();
        }

        /// <summary>
        /// The sheets the entry names, or every sheet when it names none.
        /// </summary>
        public static int[] QuerySelectedSheetIndices(this Document document, DocumentSettingInfo setting)
        {
            if (string.IsNullOrWhiteSpace(setting.SheetIndex))
                return document.QueryViewSheets().Keys.ToArray();

            return setting.SheetIndex.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        public static Dictionary<int, ViewSheet> QueryViewSheets(this Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(ViewSheet)).Cast<ViewSheet>().ToDictionary(sheet => sheet.Id.IntegerValue);
        }

        private static IEnumerable<FamilyInstance> QueryTitleBlocks(Document document, int sheetIndex)
        {
            return new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(instance => instance.Category?.BuiltInCategory == BuiltInCategory.OST_TitleBlocks && instance.OwnerViewId.IntegerValue == sheetIndex);
        }

        /// <summary>
        /// The family name of the sheet's title block (null without one), and how many title blocks it holds.
        /// </summary>
        public static string GetTitleBlockFamilyName(this Document document, int sheetIndex, DocumentSettingInfo setting, out int count)
        {
            var titleBlocks = QueryTitleBlocks(document, sheetIndex).ToList();
            count = titleBlocks.Count;
            return titleBlocks.FirstOrDefault()?.Symbol?.FamilyName;
        }

        /// <summary>
        /// The sheet's viewports with their views, by view id; null for a sheet without a title block, which is left
        /// as it is.
        /// </summary>
        public static IEnumerable<Tuple<int, Element[]>> QueryViewports(this Document document, int sheetIndex, DocumentSettingInfo setting, Format format, string titleBlockName, int titleBlockCount)
        {
            if (titleBlockCount == 0)
                return null;

            return new FilteredElementCollector(document).OfClass(typeof(Viewport)).Cast<Viewport>()
                .Where(viewport => viewport.SheetId.IntegerValue == sheetIndex)
                .Select(viewport => Tuple.Create(viewport.ViewId.IntegerValue, new[] { viewport, document.GetElement(viewport.ViewId) }))
                .ToList();
        }

        public static FamilyInstance QueryTitleBlock(this Document document, int sheetIndex, DocumentSettingInfo setting)
        {
            return QueryTitleBlocks(document, sheetIndex).FirstOrDefault();
        }

        /// <summary>
        /// Writes the format of the sheet's title block to the sheet's format parameter.
        /// </summary>
        public static void TableUpdater(this Document document, int sheetIndex, Format format, Dictionary<int, ViewSheet> viewSheets, IEnumerable<Tuple<int, Element[]>> viewports, DocumentSettingInfo setting)
        {
            SetFormat(document, viewSheets[sheetIndex], document.QueryTitleBlock(sheetIndex, setting), format, setting);
        }

        /// <summary>
        /// Writes the format of the title block to its own format parameter, when it has one.
        /// </summary>
        public static void SetParameterValue(this Document document, FamilyInstance titleBlock, int sheetIndex, DocumentSettingInfo setting, Format format, Dictionary<int, ViewSheet> viewSheets, IEnumerable<Tuple<int, Element[]>> viewports)
        {
            SetFormat(document, titleBlock, titleBlock, format, setting);
        }

        private static void SetFormat(Document document, Element element, FamilyInstance titleBlock, Format format, DocumentSettingInfo setting)
        {
            string name = setting.ProjectParameter?.Name
                ?? (document.GetElement(new ElementId(long.Parse(setting.Key))) as ParameterElement)?.GetDefinition().Name;
            Parameter parameter = name == null ? null : element.LookupParameter(name);
            if (parameter == null || titleBlock == null)
                return;

            string value = format.GetName(titleBlock.get_Parameter(BuiltInParameter.SHEET_WIDTH).AsDouble(), titleBlock.get_Parameter(BuiltInParameter.SHEET_HEIGHT).AsDouble());
            if (parameter.AsString() != value)
                parameter.Set(value);
        }
    }
}
