using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using System.Linq;

namespace RevitTools.PanelParametersMEP.DuctThickness
{
    public class Service
    {
        #region Fields
        #endregion

        #region Properties
        #endregion

        #region Constructors
        #endregion

        #region Methods
        public static void Start(Document document)
        {
            // The exact type match excludes subclasses and the flex kinds. Elements without an
            // outer diameter parameter are skipped.
            var mepElementsToProcess = new FilteredElementCollector(document)
                .WhereElementIsNotElementType()
                .Where(el => (el.GetType() == typeof(Pipe) || el.GetType() == typeof(Duct))
                   && (el as MEPCurve).get_Parameter(BuiltInParameter.RBS_PIPE_OUTER_DIAMETER) != null)
                .ToList();

            if (mepElementsToProcess.Count == 0) return;

            foreach (Element mepElement in mepElementsToProcess)
            {
                var category = mepElement.Category;
                // CreateParameter is called once per element, not once per category. The thickness
                // is written only when it returns true.
                var isParameterCreated = CreateParameter(category);

                if (isParameterCreated)
                {
                    new ElementContainer(mepElement);
                }
            }
        }
        #endregion
    }
}
