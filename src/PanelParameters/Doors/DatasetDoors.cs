using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// The doors switch and the names it is kept under. The first commit gives no texts for the
    /// names, so each is its own name.
    /// </summary>
    public static class DatasetDoors
    {
        public static bool IsEnabled;
        public static string StorageName = Dataset.StorageName;
        public static string Activity = nameof(Activity);
        public static Guid UpdaterId = new Guid("4D1C7E2A-93B5-4F08-A6E1-7C25D8B3F619");
        public static string DefaultActiveViewLevelName = nameof(DefaultActiveViewLevelName);
        public static string AssociatedViewLevelRangeName = nameof(AssociatedViewLevelRangeName);
    }

    /// <summary>
    /// The schema the doors switch is stored with: one bool field, Activity.
    /// </summary>
    public static class SchemaProxy
    {
        private static readonly Guid DoorsGuid = new Guid("8E5B2F71-0C4A-4D9E-B3A6-15F7C9D2E084");

        public static Schema DatasetDoors
        {
            get
            {
                Schema schema = Schema.Lookup(DoorsGuid);
                if (schema != null)
                    return schema;
                var builder = new SchemaBuilder(DoorsGuid);
                builder.SetSchemaName(nameof(DatasetDoors));
                builder.AddSimpleField(Doors.DatasetDoors.Activity, typeof(bool));
                return builder.Finish();
            }
        }
    }
}
