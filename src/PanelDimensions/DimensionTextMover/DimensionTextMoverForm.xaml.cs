/*
 * Code-behind of the dialog. VM_DimensionTextMover must be assigned before SetupForm makes it the
 * DataContext. Each button forwards to the view model, while Storno only closes the window.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public partial class DimensionTextMoverForm
{
    public VM_DimensionTextMover VM_DimensionTextMover;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DimensionTextMoverForm()
    {
        this.InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupForm()
    {
        // Every binding in the dialog resolves against the view model from here on.
        this.DataContext = this.VM_DimensionTextMover;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnResetTextPosition_Click(object sender, RoutedEventArgs e)
    {
        this.VM_DimensionTextMover.ResetDimensionText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
        // The same document and progress manager the view model holds are handed to
        // DimensionManager.
        this.VM_DimensionTextMover.DimensionManager.SetupStaticDimensions(this.VM_DimensionTextMover.Selection.Document, this.VM_DimensionTextMover.ControlsManager);

        // Raised by name so the confirm button reads the dimension count again.
        this.VM_DimensionTextMover.RefreshProperty(nameof(this.VM_DimensionTextMover.IsConfirmEnabled));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
        this.VM_DimensionTextMover.AdjustDimensionText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnStorno_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
}
