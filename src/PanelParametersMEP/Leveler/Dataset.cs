using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public static class Dataset
    {
        /// <summary>
        /// These are cast from raw ids, so the compiler cannot check that each value exists in the
        /// referenced API.
        /// </summary>
        public static List<BuiltInParameter> LevelBuiltInParameters = new List<BuiltInParameter>
        {
            (BuiltInParameter)(-1001352),
            (BuiltInParameter)(-1114000),
            (BuiltInParameter)(-1001107),
            (BuiltInParameter)(-1001952),
            (BuiltInParameter)(-1006916),
            (BuiltInParameter)(-1114317),
            (BuiltInParameter)(-1133500),
            (BuiltInParameter)(-1001365)
        };

        /// <summary>
        /// This mixes named members with raw-id casts. As public mutable statics, both lists are
        /// shared by every later use in the session.
        /// </summary>
        public static List<BuiltInCategory> InvalidCategories = new List<BuiltInCategory>
        {
             BuiltInCategory.OST_ProjectInformation
            ,BuiltInCategory.OST_Materials
            ,BuiltInCategory.OST_Grids
            ,BuiltInCategory.OST_Schedules
            ,(BuiltInCategory)(-2009013)
            ,(BuiltInCategory)(-2001009)
            ,BuiltInCategory.OST_Sheets
            ,BuiltInCategory.OST_Views
            ,BuiltInCategory.OST_ElectricalCircuit
            ,BuiltInCategory.OST_Roofs
            ,BuiltInCategory.OST_Floors
        };
    }
}
