/*
 * Extension methods that deep-copy objects through an XML serialization round trip, and a holder
 * that pairs an MEP element with a construction element.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Document = Autodesk.Revit.DB.Document;

namespace RevitTools.PanelOpenings.Openings
{
    public static class Extensions
    {
        /// <summary>
        /// Builds a new list in the same order, with each item copied by CopyObject.
        /// </summary>
        public static List<T> CopyList<T>(this List<T> lst)
        {
            var lst1 = new List<T>();
            foreach (var v in lst)
            {
                lst1.Add(v.CopyObject());
            }
            return lst1;
        }

        /// <summary>
        /// The serializer is built for the static type T, so T must be XML-serializable. Only its
        /// public read/write members survive the copy; any other member comes back at its default
        /// value.
        /// </summary>
        public static T CopyObject<T>(this T item)
        {

            TextWriter writer = new StringWriter();
            var type = typeof(T);
            var ser = new System.Xml.Serialization.XmlSerializer(type);
            ser.Serialize(writer, item);
            TextReader reader = new StringReader(writer.ToString());

            var put = (T)ser.Deserialize(reader);

            return put;
        }
    }


    public class ProstupElements
    {
        private Element m_MepElement;
        private Element m_ConstructionELement;

        public Element MepElement { get => m_MepElement; set => m_MepElement = value; }
        public Element ConstructionELement { get => m_ConstructionELement; set => m_ConstructionELement = value; }
    }
}
