using Autodesk.Revit.DB;

namespace RevitTools.PanelParametersMEP.DuctThickness
{
    /// <summary>
    /// Writes one element's diameter difference into the parameter named in the resources. The
    /// write happens on construction, in its own transaction per element.
    /// </summary>
    public class ElementContainer
    {
        #region Parameters
        Element Pipe;
        Parameter InnerDiameter;
        Parameter OuterDiameter;
        #endregion

        /// <summary>
        /// Outer minus inner diameter in internal units, for example 0.2 - 0.18 = 0.02.
        /// </summary>
        double Thickness => OuterDiameter.AsDouble() - InnerDiameter.AsDouble();

        #region Constructor
        public ElementContainer(Element pipe)
        {
            InitializeProperties(pipe);
            SetThicknessParameter();
        }

        private void InitializeProperties(Element pipe)
        {
            Pipe = pipe;
            InnerDiameter = Pipe.get_Parameter(BuiltInParameter.RBS_PIPE_INNER_DIAM_PARAM);
            OuterDiameter = Pipe.get_Parameter(BuiltInParameter.RBS_PIPE_OUTER_DIAMETER);
        }
        #endregion

        #region Method
        public void SetThicknessParameter()
        {
            using (Transaction transaction = new Transaction(Pipe.Document, Localization.Tloustkapotrubi))
            {
                transaction.Start();
                // The parameter is looked up by name. Service constructs this only after
                // CreateParameter returns true.
                Pipe.LookupParameter(Localization.TloustkaPotrubi_param).Set(Thickness);
                transaction.Commit();
            }
        }
        #endregion
    }
}
