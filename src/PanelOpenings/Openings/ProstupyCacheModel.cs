using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.BIMBI;
using RevitTools.PanelOpenings.Openings;

namespace RevitTools.BIMBI
{
    /// <summary>
    /// The openings of each open document by their family instance, read from the instances'
    /// storage on first use and kept in step by the requests and by GeometryUpdater. Openings whose
    /// MEP curve, host or instance changed wait in the pending list until CheckPending checks them.
    /// </summary>
    public static class ProstupyCacheModel
    {
        static readonly Dictionary<Document, Dictionary<ElementId, ProstupDetail>> cache = new Dictionary<Document, Dictionary<ElementId, ProstupDetail>>();
        static readonly List<KeyValuePair<Document, ProstupDetail>> pending = new List<KeyValuePair<Document, ProstupDetail>>();

        public static Dictionary<ElementId, ProstupDetail> GetProstups(Document document)
        {
            if (!cache.TryGetValue(document, out Dictionary<ElementId, ProstupDetail> prostupy))
            {
                prostupy = new Dictionary<ElementId, ProstupDetail>();
                SchemaProstup schema = new SchemaProstup();
                foreach (Element fi in new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)))
                {
                    if (schema.readInformation(fi) is ProstupDetail pd)
                        prostupy[fi.Id] = pd;
                }
                cache[document] = prostupy;
            }
            return prostupy;
        }

        /// <summary>
        /// True for an opening's family instance.
        /// </summary>
        public static bool HasProstups(Element el)
        {
            return el is FamilyInstance && GetProstups(el.Document).ContainsKey(el.Id);
        }

        /// <summary>
        /// The openings whose MEP curve or host is the element, now pending; none for the
        /// requests' own transaction, which keeps its openings itself.
        /// </summary>
        public static List<ProstupDetail> GetCachedIntersectingProstups(string transactionName, Document document, Element el)
        {
            if (el == null || transactionName == Prostup.TransactionName)
                return new List<ProstupDetail>();
            List<ProstupDetail> pds = GetProstups(document).Values
                .Where(pd => pd.ConstructionElementGuidId == el.UniqueId || (pd.MepElementsGuidId != null && pd.MepElementsGuidId.Contains(el.UniqueId))).ToList();
            AddPending(document, pds);
            return pds;
        }

        /// <summary>
        /// Forgets a deleted opening; openings that lost their MEP curve or host become pending.
        /// </summary>
        public static void RemoveProstups(ElementId id, Document document)
        {
            Dictionary<ElementId, ProstupDetail> prostupy = GetProstups(document);
            prostupy.Remove(id);
            AddPending(document, prostupy.Values.Where(pd => document.GetElement(pd.ConstructionElementGuidId ?? "") == null
                || pd.MepElementsGuidId == null || pd.MepElementsGuidId.All(g => document.GetElement(g) == null)).ToList());
        }

        public static void AddPending(Document document, List<ProstupDetail> pds)
        {
            foreach (ProstupDetail pd in pds)
            {
                if (!pending.Any(p => p.Key == document && p.Value == pd))
                    pending.Add(new KeyValuePair<Document, ProstupDetail>(document, pd));
            }
        }

        /// <summary>
        /// Checks each pending opening against its crossing and stores the result on it.
        /// </summary>
        public static void CheckPending()
        {
            List<KeyValuePair<Document, ProstupDetail>> checks = pending.ToList();
            pending.Clear();
            foreach (KeyValuePair<Document, ProstupDetail> p in checks)
                Prostup.validate(p.Key, p.Value);
        }
    }
}
