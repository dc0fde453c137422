using System;
using System.Windows;

namespace RevitTools.PanelDimensions.DimensionTextMover;

/// <summary>
/// The progress of a run, with the button that cancels it.
/// </summary>
public partial class UpdateProgress
{
    public event Action CancelClicked;

    public UpdateProgress()
    {
        this.InitializeComponent();
    }

    public double Value
    {
        get { return this.BarProgress.Value; }
        set { this.BarProgress.Value = value; }
    }

    public double Maximum
    {
        get { return this.BarProgress.Maximum; }
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
        this.CancelClicked?.Invoke();
    }
}
