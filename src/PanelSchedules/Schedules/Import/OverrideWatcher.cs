using Autodesk.Revit.DB;

using System.Collections.Generic;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Records, per element type, which parameter ids have already been written through it.
    /// </summary>
    public class OverrideWatcher
    {
        #region Fields
        List<TypeContainer> ChangedTypes;
        #endregion

        #region Constructors
        public OverrideWatcher()
        {
            InitializeProperties();
        }
        #endregion

        #region Methods
        private void InitializeProperties()
        {
            ChangedTypes = new List<TypeContainer>();
        }
        private TypeContainer Contains(ElementType elementType)
        {
            foreach (var changed in ChangedTypes)
            {
                if (changed.IsEqual(elementType))
                    return changed;
            }

            return null;
        }
        /// <summary>
        /// The first call for a type and parameter records it and returns false; every later call
        /// returns true.
        /// </summary>
        public bool ChangedType(ElementType elementType, ElementId idParameter)
        {
            var containser = Contains(elementType);
            if (containser == null)
            {
                containser = new TypeContainer(elementType);
                ChangedTypes.Add(containser);
            }

            if (containser.ChangedParameter(idParameter))
                return true;

            return false;
        }
        #endregion
    }
}
