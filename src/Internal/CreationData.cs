using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace RevitTools.Internal
{
	/// <summary>
	/// Holds the ribbon panel and parent data that PanelData's add helpers build into.
	/// </summary>
	public class CreationData
    {
        public RibbonPanel RibbonPanel;
        public ParentData ParentData;
        public List<IStructure> CreatedStructures;
    }
}
