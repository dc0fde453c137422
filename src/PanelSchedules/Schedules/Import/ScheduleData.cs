using Autodesk.Revit.DB;

using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Holds a schedule and the elements it lists, with their sub-components.
    /// </summary>
    public class ScheduleData
    {
        #region Fields
        private ViewSchedule Schedule;
        public List<ScheduleItem> ScheduleItems;

        public ScheduleDefinition Definition => Schedule.Definition;
        #endregion

        #region Constructors
        public ScheduleData(ViewSchedule viewSchedule)
        {
            InitializeProperties(viewSchedule);
        }
        #endregion

        #region Methods
        private void InitializeProperties(ViewSchedule viewSchedule)
        {
            Schedule = viewSchedule;

            GetScheduleItems();
        }
        private void GetScheduleItems()
        {
            ScheduleItems = new List<ScheduleItem>();

            // The collector is scoped to the schedule view, so it returns only the elements that
            // view shows.
            var elements = new FilteredElementCollector(Schedule.Document, Schedule.Id).ToElements().ToList();
            foreach( var element in elements )
            {
                ScheduleItems.Add(new ScheduleItem(element));
                // Sub-components are added after their parent, so nested elements can be matched
                // even if the schedule does not list them.
                if(element is FamilyInstance)
                {
                    var panelSet = (FamilyInstance)element;
                    var subElements = panelSet.GetSubComponentIds();
                    foreach(var subElement in subElements)
                    {
                        // Invalid ids, which are negative, are skipped.
                        if (subElement == null || subElement.IntegerValue < 0)
                            continue;

                        ScheduleItems.Add(new ScheduleItem(element.Document.GetElement(subElement)));
                    }
                }
            }
        }
        #endregion
    }
}
