using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;

namespace RevitTools.PanelDescription.StructureDescription
{
    public class SpineGenerator
    {
        /// <summary>
        /// The field is static, so one list is shared by all instances and keeps its values between
        /// commands in a session.
        /// </summary>
        public static List<int> touchingElements;

        public SpineGenerator(XYZ origin, Element element, Document document, View view, List<Group> allgroups, Group grToDelete)
        {
        }

        /// <summary>
        /// Inside this method the touchingElements parameter hides the static field of the same
        /// name.
        /// </summary>
        public static void StoreDataInGroup(Group grp, XYZ dataToStore, ElementId eID, ElementId touchingCurve, List<int> touchingElements)
        {

        }

        public static Autodesk.Revit.DB.ExtensibleStorage.Schema GetSchema()
        {
            return null;
        }

        public static Autodesk.Revit.DB.ExtensibleStorage.Schema CreateSchema()
        {
            return null;
        }

        public static List<CompoundStructureLayer> getTouchingElementStructure(Document document, View view, Element pElem, XYZ origin)
        {
            return null;
        }
    }
}
