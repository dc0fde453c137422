using System.Windows.Threading;
using RevitTools.Common;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ControlsManager : DataContext
    {
        private Dispatcher CurrentDispatcher;

        public bool CancelRequested;

        private ScheduleCollection Collection;




        public bool ProcessActive { get; set; }

        /// <summary>
        /// Options are enabled only while no process runs and no cancel is pending.
        /// </summary>
        public bool IsEnabled
        { get { return CancelRequested == false && ProcessActive == false; } }

        /// <summary>
        /// During a run, confirm becomes usable once cancel is requested.
        /// </summary>
        public bool IsConfirmEnabled
        { get { return CancelRequested || ProcessActive == false; } }




        public double ProgressValue { get; set; }

        public string BtnCloseContent
        { get { return CancelRequested ? "Cancel" : "Close"; } }




        public ControlsManager(ScheduleCollection collection)
        {
            Collection = collection;
            // Captures the constructing thread's dispatcher, which UpdateProgress pumps.
            CurrentDispatcher = Dispatcher.CurrentDispatcher;
        }




        public void UpdateProgress(double value)
        {
            // value is a fraction, e.g. 0.25 shows as 25.
            ProgressValue = value * 100;
            UpdateVisual();
            // The empty Background invoke lets queued UI work such as rendering and clicks run
            // during a long export on this thread.
            CurrentDispatcher.Invoke(() => { }, DispatcherPriority.Background);
        }

        public void ActivateProcess()
        {
            ProcessActive = true;
            UpdateVisual();
        }

        public void CloseProcess()
        {
            // Clears both flags before closing the collection.
            ProcessActive = CancelRequested = false;
            UpdateVisual();

            if (Collection != null) Collection.Close();
        }

        public void RefreshConfirm()
        {
        }
    }
}
