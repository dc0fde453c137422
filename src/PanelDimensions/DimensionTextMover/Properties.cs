/*
 * Holds the dialog's choices and the list of dimensions to work on. One instance is shared by the
 * view model and DimensionManager. Each SetDimensions call replaces the list and recomputes the
 * progress step, so ControlsManager must be set before either overload is called.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RevitTools.Common;
using Element = Autodesk.Revit.DB.Element;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public class Properties
{

    public ControlsManager ControlsManager;
    public List<Element> Dimensions;
    public int LeaderValue;
    public bool MoveOnLine;
    public bool AllDimensionsInView;
    public bool OnlySelectedDimensions;
    public bool MoveOnDimension;
    public bool MoveOutsideDimension;
    public bool WithReference;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDimensions(Selection selection)
    {
        this.Dimensions = selection.GetDimensions();

        // The progress step follows whichever list was loaded last.
        this.ControlsManager.CalculateUpdateValue(this.Dimensions.Count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDimensions(Document document)
    {
        this.Dimensions = document.GetDimensions();

        this.ControlsManager.CalculateUpdateValue(this.Dimensions.Count);
    }
}
