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
        protected RuleType RuleType;
        
        public CustomElement(Element element)
        {
            InitializeProperties(element);
        }

        /// <summary>
        /// Records an element before its level parameter is set: where it stands now is the
        /// position CheckLocation keeps it at.
        /// </summary>
        public CustomElement(Element element, Parameter levelParameter, RuleType ruleType)
        {
            Element = element;
            LevelParameter = levelParameter;
            RuleType = ruleType;
            OriginalPosition = element.GetLocationPotint();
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
            return LevelParameter.Set(idLevel);
        }

        /// <summary>
        /// True when the element still stands where it stood before its level changed.
        /// </summary>
        public virtual bool CheckElementLocation()
        {
            ReInitializeProperties();
            return OriginalPosition == null || ActualPosition == null || OriginalPosition.IsAlmostEqualTo(ActualPosition);
        }

        /// <summary>
        /// Moves the element back to where it stood before its level changed. Runs inside the
        /// caller's transaction.
        /// </summary>
        public void CheckLocation()
        {
            if (!CheckElementLocation())
                ElementTransformUtils.MoveElement(Element.Document, Element.Id, OriginalPosition - ActualPosition);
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
