using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RevitTools.Internal;

namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// The storage name is the text "PanelParametersDoors"; renaming either namespace segment
    /// changes it.
    /// </summary>
    public static class Dataset
    {
        public static string StorageName = nameof(PanelParameters) + nameof(Doors);
    }
}
