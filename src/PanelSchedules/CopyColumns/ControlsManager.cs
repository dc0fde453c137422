using System;
using System.Windows.Threading;
using System.Windows;
using Windows = System.Windows;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Bound state for the dialog's buttons and progress bars while a copy run is active.
    /// </summary>
    public class ControlsManager : RevitTools.Common.DataContext
    {
        public bool ProcessActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool b = !this.ProcessActive;
                return b;
            }
        }

        private double UpdateValue;
        private int UpdateCounter;
        private UpdateProgress UpdateProgress;
        private RuleCollection Collection;
        private Dispatcher CurrentDispatcher;
        public bool CancelRequested;

        public bool IsConfirmEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Confirm is off while a run is active and once a cancel has been requested.
                bool b = this.IsEnabled && !this.CancelRequested;
                return b;
            }
        }

        public double ProgressPrimaryValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public double
            ProgressSecondaryValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string BtnUseContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // While a run is active, the same button offers cancel.
                string s = this.IsEnabled ? Properties.Resources.use : Properties.Resources.cancel;
                return s;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ControlsManager()
        {
            this.ProcessActive = false;

            this.UpdateValue = 0d;
            this.UpdateCounter = 0;

            this.UpdateProgress = this.ResetPrimaryProgress;
            this.Collection = null;

            // The UI dispatcher is captured here so progress updates posted from the work loop run
            // on the UI thread.
            this.CurrentDispatcher = Dispatcher.CurrentDispatcher;
            this.CancelRequested = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePrimaryProgress(double value)
            {
                // BeginInvoke returns at once, and the value is set later at Background priority,
                // after pending input and rendering.
                this.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                                   new Action(
                                                              delegate
                                                              {
                                                                  this.ProgressPrimaryValue
                                                                      = value;
                                                              }));
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSecondaryProgress()
            {
                double value = 0d;

                this.UpdateCounter += 1;

                if (this.UpdateCounter < this.UpdateValue)
                {
                    // The dynamic operands make this a floating-point division. For example,
                    // counter 10 with UpdateValue 20 gives 50.
                    value = (double) ((dynamic) 100 * this.UpdateCounter
                                      / (dynamic) this.UpdateValue);
                }
                else
                {
                    // When the counter reaches UpdateValue, it restarts at 0 and reports 0.
                    this.UpdateCounter = 0;
                }

                this.UpdatePrimaryProgress(value);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSecondary()
            {
                this.UpdateValue = 0d;
                this.UpdateCounter = 0;

                this.UpdateProgress = this.ResetPrimaryProgress;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateProcess()
            {
                this.ProcessActive = true;
                // Cleared so a cancel left from an earlier run does not stop the new one.
                this.CancelRequested = false;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseProcess()
            {
                this.ProcessActive = false;
                this.CancelRequested = false;

                this.RefreshConfirm();
            }

        /// <summary>
        /// The window the messages are shown over.
        /// </summary>
        public Window Window { get; set; }

        /// <summary>
        /// False while a copy runs (the controls are off), true once it ended.
        /// </summary>
        public void DetachEventHandler(bool attach)
            {
                if (attach)
                    this.CloseProcess();
                else
                    this.ActivateProcess();
            }

        /// <summary>
        /// Shows the values again after a run.
        /// </summary>
        public void LoadFromElement()
            {
                this.UpdateVisual();
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCollection(RuleCollection collection)
            {
                this.Collection = collection;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateUpdateValue(int rowsCount)
            {
                if (this.Collection == null)
                {
                    // Without rules the divisor is 1, so every update resets the counter and
                    // reports 0.
                    this.UpdateValue = 1d;
                    return;
                }

                double sum = 0d;
                foreach (CopyRule rule in this.Collection.Rules)
                {
                    sum += rule.Count;
                }

                // For example, 200 rows with rule counts summing to 3 give 6. Zero rows give 0,
                // which makes every update report 0.
                this.UpdateValue = (rowsCount * sum) / 100d;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshConfirm()
            {
                this.NotifyPropertyChanged(nameof(this.IsConfirmEnabled));
                this.NotifyPropertyChanged(nameof(this.BtnUseContent));
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetPrimaryProgress()
            {
                this.ProgressPrimaryValue = 0d;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StepSecondaryProgress()
            {
                double value = this.ProgressSecondaryValue + 1;

                // Cycles from 0 up to 200 and then wraps back to 0.
                value = value > 200 ? 0 : value;

                this.ProgressSecondaryValue = value;
            }
    }
}
