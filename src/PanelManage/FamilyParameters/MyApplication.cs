using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// The application the family parameter tools run in, set by their command.
    /// </summary>
    public static class MyApplication
    {
        private static UIApplication Plugin;

        public static void SetPlugin(UIApplication application)
        {
            Plugin = application;
        }

        public static UIApplication GetPlugin()
        {
            return Plugin;
        }
    }

    public static class RevitParameter
    {
        /// <summary>
        /// Each parameter group by its enum name.
        /// </summary>
        public static readonly Dictionary<string, BuiltInParameterGroup> BuiltInNameToPGroup =
            Enum.GetValues(typeof(BuiltInParameterGroup)).Cast<BuiltInParameterGroup>().Distinct().ToDictionary(group => group.ToString());

        /// <summary>
        /// The group of each built-in parameter the active family holds.
        /// </summary>
        public static Dictionary<BuiltInParameter, BuiltInParameterGroup> NamePGroup
        {
            get
            {
                FamilyManager manager = MyApplication.GetPlugin().ActiveUIDocument.Document.FamilyManager;
                return Enum.GetValues(typeof(BuiltInParameter)).Cast<BuiltInParameter>().Distinct()
                    .Select(id => (id, parameter: manager.get_Parameter(id))).Where(item => item.parameter != null)
                    .ToDictionary(item => item.id, item => item.parameter.Definition.ParameterGroup);
            }
        }
    }

    public static class old_AddInFunctions
    {
        public static string getUserName()
        {
            return Environment.UserName;
        }
    }
}
