using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  public class SelectedElements
  {
    /// <summary>
    /// These fields are static and shared by all instances, unlike _selectedIds and Elements, which
    /// belong to each instance.
    /// </summary>
    private static Document _document;
    private static UIDocument _uIDocument;
    private List<ElementId> _selectedIds;
    internal List<Element> Elements;

    /// <summary>
    /// All seven run-kind flags start true, so every kind counts as present until it is set false.
    /// </summary>
    public bool IsRndPipe { get; set; } = true;

    public bool IsRctPipe { get; set; } = true;

    public bool IsOvlPipe { get; set; } = true;

    public bool IsRndDuct { get; set; } = true;

    public bool IsRctDuct { get; set; } = true;

    public bool IsOvlDuct { get; set; } = true;

    public bool IsConduit { get; set; } = true;

    static SelectedElements()
    {
      LicenseManager.Validate(typeof (SelectedElements));
    }

    public SelectedElements(Document document, UIDocument uIDocument)
    {
    }

    internal void SetDefault()
    {
    }

    internal void SetControlsVisibility(Element element)
    {
    }

    private void PipesControlVisibility(Pipe pipe)
    {
    }

    private void DuctsControlVisibility(Duct duct)
    {
    }

    public bool InitElements() => true;

    private bool GetElements() => true;
  }
}
