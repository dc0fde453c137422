using Autodesk.Revit.DB;

namespace RevitTools.PanelOpenings.Openings
{
  /// <summary>
  /// There is no change notification. CheckBoxes write IsSelected back, but changes made in code do
  /// not refresh the list.
  /// </summary>
  public class SelectDoc
  {
    private bool _isSelected;
    private Document _doc;
    private string _docName;

    public bool IsSelected
    {
      get => this._isSelected;
      set => this._isSelected = value;
    }

    public Document Doc
    {
      get => this._doc;
      set => this._doc = value;
    }

    public string DocName
    {
      get => this._docName;
      set => this._docName = value;
    }

    public SelectDoc()
    {
    }
  }
}
