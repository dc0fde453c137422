using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.FloorPerimeter;

[LicenseProvider(typeof(LicenseProvider))]
public static class Extensions
{
    /// <summary>
    /// Shorthand for the document's parameter bindings, keyed by definition.
    /// </summary>
    public static BindingMap GetBindingMap(this Document document)
    {
        return document.ParameterBindings;
    }
}
