using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// Describes the project parameter picked in ParameterSelectorForm. ID.ToString() becomes the
    /// settings key. GUID is parsed only when IsShared is true; when Owner (the model the parameter
    /// was picked in) is set, the key is written to that model.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    [DebuggerDisplay("Name = {Name}, IsShared = {IsShared}, IsInstance = {IsInstance}, ElementId = {ID} ")]
    public class ProjectParameterInfo
    {
        public string Name { get; set; }

        public BuiltInParameterGroup Group { get; set; }

        public ForgeTypeId Type { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsInstance { get; set; }

        public List<Category> Categories { get; set; }

        public bool IsShared { get; set; }

        public string GUID { get; set; }

        public string Owner { get; set; }

        public bool Visible { get; set; }

        public ElementId ID { get; set; }

        public string SkipLegends { get; set; }
    }
}
