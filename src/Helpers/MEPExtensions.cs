using Autodesk.Revit.DB;
using System.Linq;

namespace RevitTools.Helpers
{
    public static class MEPExtensions
    {
        /// <summary>
        /// The value (internal units) of the owner's parameter named by its built-in name or its own
        /// name, such as "CURVE_ELEM_LENGTH"; 0 when the model has no owner or no such parameter.
        /// </summary>
        public static double GetDimensionValue(this MEPModel mepModel, string parameterName)
        {
            var owner = mepModel?.ConnectorManager.Connectors.Cast<Connector>().FirstOrDefault()?.Owner;
            var parameter = owner?.Parameters.Cast<Parameter>().FirstOrDefault(p =>
                p.Definition.BuiltInParameter.ToString() == parameterName || p.Definition.Name == parameterName);
            return parameter?.AsDouble() ?? 0;
        }
    }
}
