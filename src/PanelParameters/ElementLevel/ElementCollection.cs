using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Derives from List&lt;Element&gt;, so an instance can be passed wherever a
    /// List&lt;Element&gt; is expected and exposes every list member as well as the group checks.
    /// </summary>
    public class ElementCollection : List<Element>
    {
        /// <summary>
        /// The elements of a selection; null for the view and project scopes, which collect them.
        /// </summary>
        public List<Element> Elements;

        public CollectorType CollectorType;

        public ElementCollection()
        {
        }

        public ElementCollection(List<Element> elements)
        {
        }

        /// <summary>
        /// Using the Group.UnGroup() method for each element.
        /// </summary>
        private void UngroupElements()
        {
        }

        /// <summary>
        /// Ungroup an element.
        /// </summary>
        /// <param name="element"></param>
        private void Ungroup(Element element)
        {
        }
        
        /// <summary>
        /// Get if there is any grouped element.
        /// </summary>
        /// <returns>Validity.</returns>
        public bool AnyGroupElement() => true;
        
        /// <summary>
        /// Get if the Element is in a Group.
        /// </summary>
        /// <param name="element">Element to check.</param>
        /// <returns>Validity.</returns>
        public bool IsInGroup(Element element) => true;
        
        /// <summary>
        /// Ask question and call UngroupElements is answer is true.
        /// </summary>
        public void AskUngroup()
        {
        }
    }
}
