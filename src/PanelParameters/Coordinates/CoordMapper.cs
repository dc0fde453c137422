using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public class CoordMapper
{
    public Document Document;
    public BasePoint GlobalPoint;
    public BasePoint LocalPoint;
    private ProjectLocation ProjectLocation => Document.ActiveProjectLocation;

    /// <summary>
    /// A transform is only applied when no survey point exists or it is not shared.
    /// </summary>
    public bool TransformNeeded => LocalPoint == null || !LocalPoint.IsShared;

    static CoordMapper()
    {
        LicenseManager.Validate(typeof(CoordMapper));
    }

    private CoordMapper(Document document)
    {
        Document = document;
        InitializeProperties(document);
    }
    private void InitializeProperties(Document document)
    {
        // Takes the first base point of each category; null when the document has none.
        GlobalPoint = GetPoint(BuiltInCategory.OST_ProjectBasePoint);
        LocalPoint = GetPoint(BuiltInCategory.OST_SharedBasePoint);
    }

    private BasePoint GetPoint(BuiltInCategory category)
    {
        return new FilteredElementCollector(Document)
            .OfClass(typeof(BasePoint))
            .OfCategory(category)
            .FirstOrDefault() as BasePoint;
    }

    public XYZ CalculateOnGlobal(XYZ point)
    {
        // Shifts by the origin of the active location's total transform, e.g. origin (100,50,0)
        // and point (1,2,3) give (101,52,3).
        if (!TransformNeeded || GlobalPoint == null)
            return point;

        return point + ProjectLocation.GetTotalTransform().Origin;
    }

    public XYZ CalculateOnLocal(XYZ point)
    {
        if (!TransformNeeded || LocalPoint == null)
            return point;

        // The angle between the two shared-position vectors; the point is moved relative to the
        // survey point, then rotated about Z.
        double angle = GlobalPoint.SharedPosition.AngleTo(LocalPoint.SharedPosition);
        return Transform.CreateRotation(XYZ.BasisZ, angle).OfPoint(point.Subtract(LocalPoint.SharedPosition));
    }
    public static CoordMapper Create(Document document)
    {
        return new CoordMapper(document);
    }
}
