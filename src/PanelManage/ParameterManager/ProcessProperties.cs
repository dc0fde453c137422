using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Plain field bag carried from the dialog to processing. It performs no validation.
    /// </summary>
    public class ProcessProperties
  {
        public List<DefinitionContainer> Definitions;
        public CategorySet Categories;
        public BindingOptionEnum BindingOption;
        public BuiltInParameterGroup Group;
        public bool AllowVaryBetweenGroups;
        public int DefinitionsCount;
  }
}
