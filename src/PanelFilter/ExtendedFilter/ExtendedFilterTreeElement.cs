namespace RevitTools.PanelFilter.ExtendedFilter;

using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

public class ExtendedFilterTreeElement
{
	public int SpaceID { get; set; }

	public int LevelID { get; set; }

	public int RoomID { get; set; }

	public string CategoryName { get; set; }

	public Element Element { get; set; }

	public Type ElementType { get; set; }

	public ElementId ID { get; set; }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ExtendedFilterTreeElement(Element element)
	{
		Element = element;
		// A null element is accepted and leaves ElementType and ID null; the int ID fields start at zero.
		ElementType = element?.GetType();
		ID = element?.Id;
	}
}
