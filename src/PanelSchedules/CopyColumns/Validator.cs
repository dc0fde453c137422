using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class Validator
    {
        /// <summary>
        /// Keyed by Element, so each element maps to at most one CopyResult.
        /// </summary>
        private Dictionary<Element, CopyResult> Relations;
        private ElementId TargetParameter;

        public Validator(ElementId targetParameter)
        {
        }

        public void AddRelation(Element element, CopyResult result)
        {
        }

        public CopyResult Verify()
        {
            return null;
        }
    }
}
