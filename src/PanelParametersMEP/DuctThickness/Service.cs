using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using System.Linq;

namespace RevitTools.PanelParametersMEP.DuctThickness
{
    public class Service
    {
        #region Fields
        static Document Document;
        #endregion

        #region Properties
        #endregion

        #region Constructors
        #endregion

        #region Methods
        public static void Start(Document document)
        {
            Document = document;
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

        /// <summary>
        /// Binds the shared parameter named in the resources to the instances of the category, in its
        /// own transaction. True when the category's elements carry the parameter; false when the
        /// shared parameter file or the parameter in it is missing.
        /// </summary>
        private static bool CreateParameter(Category category)
        {
            DefinitionFile definitionFile = Document.Application.OpenSharedParameterFile();
            Definition definition = definitionFile?.Groups
                .Select(group => group.Definitions.get_Item(Localization.TloustkaPotrubi_param))
                .FirstOrDefault(d => d != null);
            if (definition == null)
                return false;

            BindingMap bindings = Document.ParameterBindings;
            ElementBinding binding = bindings.get_Item(definition) as ElementBinding;
            if (binding != null && binding.Categories.Contains(category))
                return true;

            using (Transaction transaction = new Transaction(Document, Localization.Tloustkapotrubi))
            {
                transaction.Start();
                bool bound;
                if (binding == null)
                {
                    CategorySet categorySet = Document.Application.Create.NewCategorySet();
                    categorySet.Insert(category);
                    bound = bindings.Insert(definition, Document.Application.Create.NewInstanceBinding(categorySet), BuiltInParameterGroup.PG_DATA);
                }
                else
                {
                    binding.Categories.Insert(category);
                    bound = bindings.ReInsert(definition, binding, BuiltInParameterGroup.PG_DATA);
                }
                transaction.Commit();
                return bound;
            }
        }
        #endregion
    }
}
