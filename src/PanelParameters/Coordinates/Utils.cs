using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

using static RevitTools.PanelParameters.Coordinates.ActiveContext;
namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public static class Utils
{
    static Utils()
    {
        LicenseManager.Validate(typeof(Utils));
    }

    /// <summary>
    /// Appends the picked ids to selectedElements rather than replacing them. Returns false when
    /// the pick returns null or the user cancels, which Revit signals with
    /// OperationCanceledException.
    /// </summary>
    public static bool GetSelectionButton(ref List<ElementId> selectedElements)
    {
        try
        {
            IList<Reference> pickedRefs = ActiveUIDocument.Selection.PickObjects(ObjectType.Element);
            if (pickedRefs == null)
                return false;

            selectedElements.AddRange(
                pickedRefs.Where(x => x != null)
                .Select(x => x.ElementId).ToList()
            );
            
            return true;
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException) { }
        return false;
    }

}
