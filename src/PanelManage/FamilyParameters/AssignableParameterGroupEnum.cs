using System.Windows;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

namespace RevitTools.PanelManage.FamilyParameters
{
    /// <summary>
    /// Values are explicit and negative, so default(AssignableParameterGroupEnum), which is 0,
    /// matches no member. Declaration order is not numeric order.
    /// </summary>
    public enum AssignableParameterGroupEnum
    {
        PG_GENERAL = -5000173,
        PG_DATA = -5000175,
        PG_LIGHT_PHOTOMETRICS = -5000159,
        PG_SLAB_SHAPE_EDIT = -5000160,
        PG_FIRE_PROTECTION = -5000148,
        PG_REBAR_ARRAY = -5000144,
        PG_IFC = -5000131,

        /// <summary>
        /// The first seven groups above are unordered. From here on, values run in order from
        /// -5000218 to -5000100.
        /// </summary>
        PG_COUPLER_ARRAY = -5000218,
        PG_RELEASES_MEMBER_FORCES = -5000216,
        PG_SECONDARY_END = -5000214,
        PG_PRIMARY_END = -5000213,
        PG_MOMENTS = -5000212,
        PG_FORCES = -5000211,
        PG_DIVISION_GEOMETRY = -5000206,
        PG_SEGMENTS_FITTINGS = -5000205,
        PG_ANALYTICAL_ALIGNMENT = -5000191,
        PG_OVERALL_LEGEND = -5000187,
        PG_VISIBILITY = -5000186,
        PG_ELECTRICAL_CIRCUITING = -5000174,
        PG_ADSK_MODEL_PROPERTIES = -5000165,
        PG_ANALYSIS_RESULTS = -5000161,
        PG_GREEN_BUILDING = -5000157,
        PG_TITLE = -5000149,
        PG_ANALYTICAL_MODEL = -5000145,
        PG_REBAR_SYSTEM_LAYERS = -5000143,
        PG_AELECTRICAL = -5000130,
        PG_ENERGY_ANALYSIS = -5000129,
        PG_STRUCTURAL_ANALYSIS = -5000128,
        PG_MECHANICAL_AIRFLOW = -5000127,
        PG_MECHANICAL_LOADS = -5000126,
        PG_ELECTRICAL_LOADS = -5000125,
        PG_ELECTRICAL_LIGHTING = -5000124,
        PG_TEXT = -5000123,
        PG_CONSTRAINTS = -5000119,
        PG_PHASING = -5000114,
        PG_MECHANICAL = -5000113,
        PG_STRUCTURAL = -5000112,
        PG_PLUMBING = -5000111,
        PG_ELECTRICAL = -5000110,
        PG_MATERIALS = -5000105,
        PG_GRAPHICS = -5000104,
        PG_CONSTRUCTION = -5000103,
        PG_GEOMETRY = -5000101,
        PG_IDENTITY_DATA = -5000100
    }
}
