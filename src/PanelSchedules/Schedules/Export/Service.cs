using Autodesk.Revit.UI;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class Service
    {
        /// <summary>
        /// Called by Command.Execute with the UIApplication it was given.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            var form = new SchedulesForm()
            {
                VM_Schedules = new VM_Schedules(uiApplication.ActiveUIDocument.Document)
            };
            form.SetupForm();
            form.ShowDialog();
        }
    }
}
