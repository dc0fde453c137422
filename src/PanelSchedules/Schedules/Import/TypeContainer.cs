using Autodesk.Revit.DB;

using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Parameter ids already written through one element type.
    /// </summary>
    public class TypeContainer
    {
        #region Fields
        ElementType ElementType;
        List<ElementId> ChangedParameters;
        #endregion

        #region Constructors
        public TypeContainer(ElementType elementType)
        {
            ElementType = elementType;
            InitializerProperties();
        }
        #endregion

        #region Methods
        private void InitializerProperties()
        {
            ChangedParameters = new List<ElementId>();
        }
        public bool IsEqual(ElementType elementType)
        {
            // Types are compared by id, not by reference.
            return (ElementType.Id == elementType.Id);
        }
        public bool ChangedParameter(ElementId idParameter)
        {
            // A repeat returns true without adding; a new id is added and returns false.
            if (ChangedParameters.Contains(idParameter))
                return true;

            ChangedParameters.Add(idParameter);
            return false;
        }

        #endregion
    }
}
