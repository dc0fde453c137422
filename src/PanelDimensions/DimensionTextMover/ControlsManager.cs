/*
 * Tracks the progress and state of one run for the dialog. The constructor captures the creating
 * thread's dispatcher and shows a progress window whose cancel button sets CancelRequested. A run
 * goes CalculateUpdateValue with the item count, then ActivateProcess, then repeated Update calls
 * that each advance the bar one step, then CloseProcess. Every change of ProcessActive raises
 * notifications for ProcessActive and IsEnabled and calls back into the view model so its
 * dependent bindings are refreshed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public class ControlsManager : DataContext
{
    /// <summary>
    /// Callback passed in by the view model, run after every ProcessActive change; it may be null,
    /// hence the null-conditional call.
    /// </summary>
    private Action RefreshConfirm;
    private Dispatcher CurrentDispatcher;

    private UpdateProgress UpdateProgress;
    private double UpdateValue;
    private int UpdateCounter;
    public bool CancelRequested;
    private bool processActive;

    public bool ProcessActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.processActive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.processActive = value;
            this.RefreshProcessState();
        }
    }

    /// <summary>
    /// The dialog works only with a valid licence and while no run is going.
    /// </summary>
    public bool IsEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The licence is checked on every read, so each IsEnabled notification runs the check
            // again.
            return !this.ProcessActive && (bool)App.DimensionTextMoverLicenceManager.CheckLicence();
        }
    }

    public double ProgressValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            // The share of the bar that is filled, e.g. Value 50 of Maximum 100 reads as 0.5.
            return this.UpdateProgress.Value / this.UpdateProgress.Maximum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {

            this.UpdateProgress.Value = value;

            this.RefreshProgressValue();
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public ControlsManager(Action refreshConfirm)
    {
        // Captured on the thread that builds the manager, so Update can marshal onto it when
        // called from elsewhere.
        this.CurrentDispatcher = Dispatcher.CurrentDispatcher;

        this.RefreshConfirm = refreshConfirm;

        this.UpdateProgress = new UpdateProgress();
        this.UpdateProgress.CancelClicked += () => this.CancelRequested = true;
        this.UpdateProgress.Show();

        // UpdateValue is still 0 here, so this first step sets the bar to 0 and moves the counter
        // to 1.
        this.Update();

    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Invoke is synchronous, so the caller waits until the bar has moved.
        this.CurrentDispatcher.Invoke(() =>
        {
            // Step n sets UpdateValue times n before incrementing; with Maximum 100 and 4
            // dimensions the step is 25, and calls after ActivateProcess give 0, 25, 50, 75, 100.
            this.ProgressValue = this.UpdateValue * this.UpdateCounter;

            this.UpdateCounter++;
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ActivateProcess()
    {
        // Set first so the dialog disables itself through the IsEnabled notification before the
        // bar is reset.
        this.ProcessActive = true;

        this.UpdateProgress.BarProgress.Value = 0;
        this.UpdateProgress.BarProgress.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));

        this.UpdateProgress.btnCancel.Visibility = Visibility.Visible;

        this.UpdateProgress.Show();

        // Restarting the counter makes the next Update begin at 0, and clearing the flag keeps a
        // cancel from an earlier run from carrying over.
        this.UpdateCounter = 0;
        this.CancelRequested = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseProcess()
    {
        this.ProcessActive = false;

        // The bar's background shows one colour after a cancel and another after a run that
        // finished uncancelled.
        if (this.CancelRequested)
        {
            this.UpdateProgress.BarProgress.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 231, 76, 60));
        }
        else
        {
            this.UpdateProgress.BarProgress.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 46, 204, 113));
        }
        
        // The progress window stays open, but without its cancel button once the run is over.
        this.UpdateProgress.btnCancel.Visibility = Visibility.Hidden;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateUpdateValue(int dimensionCount)
    {
        // Step size per Update, e.g. Maximum 100 with 4 dimensions gives 25.
        this.UpdateValue = this.UpdateProgress.Maximum / dimensionCount;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshProcessState()
    {
        // Both are raised because IsEnabled is derived from ProcessActive.
        this.OnPropertyChanged(nameof(this.ProcessActive));
        this.OnPropertyChanged(nameof(this.IsEnabled));

        this.RefreshConfirm?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshProgressValue()
    {
        this.OnPropertyChanged(nameof(this.ProgressValue));
    }
}
