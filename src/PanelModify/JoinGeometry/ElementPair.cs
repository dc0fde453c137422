using Autodesk.Revit.DB;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// A candidate join. elementA is fetched again by Id and passed first to every join call.
/// </summary>
public class ElementPair
{
	public Element elementA { get; set; }

	public Element elementB { get; set; }

	public void Dispose()
	{
	}
}
