using Autodesk.Revit.DB;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public class GroupElement : CustomElement
    {
        private Group Group;
        private string Name;

        #region Initialization

        /// <summary>
        /// The base constructor runs first, so a group without a level parameter throws before this
        /// body.
        /// </summary>
        public GroupElement(Element element) : base(element)
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
        }

        #endregion


        /// <summary>
        /// This does not call the base version, so ActualPosition is not refreshed for groups.
        /// </summary>
        public override void ReInitializeProperties()
        {
        }

        public override bool UpdateElementLevel(ElementId idLevel)
        {

            return true;
        }
    }
}
