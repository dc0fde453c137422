using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// Wraps a model element with its position and level parameter. Create it through
    /// InitializeAndUpdate so that groups get a GroupElement.
    /// </summary>
    public class CustomElement
    {
        protected Element Element;
        
        protected XYZ OriginalPosition;
        protected XYZ ActualPosition;
        
        protected Parameter LevelParameter;
        
        public CustomElement(Element element)
        {
            InitializeProperties(element);
        }
        
        private void InitializeProperties(Element element)
        {
            Element = element;
        
            InitializeElementPosition();
            // The position is read first, then this check throws when the element has no level
            // parameter, so construction fails for such elements.
            CheckLevelParameter();
        }

        

        private void CheckLevelParameter()
        {
            LevelParameter = Element.GetLevelParameter();
            
            if (LevelParameter == null)
                throw new Exception("No level parameter found for element");
        }

        private void InitializeElementPosition()
        {
            ActualPosition = Element.GetLocationPotint();
        }

        public virtual bool UpdateElementLevel(ElementId idLevel)
        {
            return true;
        }

        public virtual bool CheckElementLocation()
        {
            return true;
        }

        public virtual void ReInitializeProperties()
        {
            InitializeElementPosition();
        }

        /// <summary>
        /// Either constructor can throw before any level update runs. The bool from
        /// UpdateElementLevel is discarded here.
        /// </summary>
        public static CustomElement InitializeAndUpdate(Element element, ElementId idLevel)
        {
            CustomElement customElement = null;

            if (element is Group)
                customElement = new GroupElement(element);
            else customElement = new CustomElement(element);
            
            customElement.UpdateElementLevel(idLevel);

            return customElement;
        }
    }
}
