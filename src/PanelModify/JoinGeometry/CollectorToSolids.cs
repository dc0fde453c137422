using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// The model elements of a view that pass a filter, each with its solids and its design option.
/// </summary>
public class CollectorToSolids
{
	public List<Tuple<ElementId, List<Solid>, ElementId>> Solids { get; } = new List<Tuple<ElementId, List<Solid>, ElementId>>();

	/// <summary>
	/// With onlyOverLaps, solids without volume are left out, and so are elements that keep none:
	/// they can't overlap anything.
	/// </summary>
	public CollectorToSolids(Document document, ElementId viewId, ElementFilter filter, bool onlyOverLaps)
	{
		foreach (Element element in new FilteredElementCollector(document, viewId).WhereElementIsNotElementType().WhereElementIsViewIndependent().WherePasses(filter))
		{
			List<Solid> solids = new List<Solid>();
			GeometryElement geometry = element.get_Geometry(new Options());
			if (geometry != null)
			{
				foreach (GeometryObject geometryObject in geometry)
				{
					if (geometryObject is Solid solid)
					{
						solids.Add(solid);
					}
					else if (geometryObject is GeometryInstance instance)
					{
						solids.AddRange(instance.GetInstanceGeometry().OfType<Solid>());
					}
				}
			}
			if (onlyOverLaps)
			{
				solids = solids.Where(s => s.Volume > 0.0).ToList();
				if (solids.Count == 0)
				{
					continue;
				}
			}
			Solids.Add(Tuple.Create(element.Id, solids, element.DesignOption?.Id ?? ElementId.InvalidElementId));
		}
	}
}
