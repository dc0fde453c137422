using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelLegends.GetDataFromSchedule
{
    /// <summary>
    /// From the schedule in the active view: one copy of the project's legend per scheduled type,
    /// its legend component set to that type, with the type's name and a dimension; the legends
    /// on sheets, as many as the title block needs; and a sheet with the schedule.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DataFromScheduleCommand : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return this.Execute(commandData);
        }

        /// <summary>
        /// Cancelled when the active view is no schedule, or the project has no legend with a
        /// legend component or no title block.
        /// </summary>
        protected override void Run()
        {
            View legendView = GenerateSheet.GetLegendView(Document);
            Element titleBlockType = new FilteredElementCollector(Document).OfCategory(BuiltInCategory.OST_TitleBlocks).OfClass(typeof(FamilySymbol)).FirstElement();
            if (!(Document.ActiveView is ViewSchedule schedule) || legendView == null || titleBlockType == null)
            {
                throw new Autodesk.Revit.Exceptions.OperationCanceledException(GetType().Name);
            }

            ViewSchedules viewSchedules = new ViewSchedules { ViewScheduleName = schedule.Name, ID = schedule.Id };
            TitleBlocks titleBlock = new TitleBlocks { TitleBlockName = titleBlockType.Name, ID = titleBlockType.Id };
            ElementId textNoteTypeID = Document.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType);
            DimensionType dimType = new FilteredElementCollector(Document).OfClass(typeof(DimensionType)).FirstElement() as DimensionType;

            using (Transaction transaction = new Transaction(Document, Internal.Buttons.Localization.BtnDataFromSchedule))
            {
                transaction.Start();
                List<Element> legends = new List<Element>();
                foreach (Element element in GenerateSheet.GetDataFromSchedule(false, Document, viewSchedules))
                {
                    View legend = GenerateSheet.DuplicateLegend(Document, legendView, out ElementId elementIDToReplace);
                    double sirka = 0;
                    double vyskaRozdil = 0;
                    string headerText = Document.GetElement(element.GetTypeId())?.Name ?? element.Name;
                    GenerateSheet.CreateLegendComponent(Document, elementIDToReplace, element.Id, legend, ViewTypes.FloorPlan, ref sirka, textNoteTypeID, headerText, ref vyskaRozdil, dimType);
                    legends.Add(legend);
                }
                ObservableCollection<ViewPortXY> viewPortXY = GenerateSheet.CreateTestSheetWithAllLegends(Document, titleBlock, legends);
                GenerateSheet.CreateFirstSheetWithLegends(Document, titleBlock, legends, schedule.Name, viewPortXY, null);
                GenerateSheet.CreateSheetWithSchedule(Document, viewSchedules, titleBlock, schedule.Name, null);
                transaction.Commit();
            }
        }
    }
}
