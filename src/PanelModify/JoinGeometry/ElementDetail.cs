using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// One collected element with its solids and design option, built for each pairing.
/// </summary>
public class ElementDetail
{
	public Element Element;

	public List<Solid> Solids;

	public ElementId DesignOptionID;
}
