/*
 * Holds shared static state for the Prostup tools and the static helpers that work on it. The
 * state covers four FamilySymbol slots, lists of Revit documents, a map from documents to
 * RevitLinkInstance, WPF progress controls, ProstupDetail lists and LevelsElevations. The helpers
 * take Revit documents, elements, curves, faces and WPF controls as arguments. Because every
 * member is static, all callers in the same process share one copy of this state. A value set by
 * one command stays visible to the next until something replaces it.
 */
using Ixsato.Licence.ClientServices.REST;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using System.Windows.Controls;
using System.Windows;
using RevitTools.PanelAnnotations.WallDimension;
using RevitTools.Settings;
using System.Runtime;

namespace RevitTools.PanelDucts.Openings
{
    public class Prostup
    {
        /// <summary>
        /// The four FamilySymbol slots are auto-properties with public setters, so any code may
        /// replace them, and each reads null until something assigns it.
        /// </summary>
        public static FamilySymbol fsPozadavekHranaty { get; set; }

        public static FamilySymbol fsPozadavekKulaty { get; set; }

        public static FamilySymbol fsProstupHranaty { get; set; }

        public static FamilySymbol fsProstupKulaty { get; set; }

        /// <summary>
        /// docs, docsArch and docsMEP are three separate list instances, so adding a document to
        /// one leaves the others unchanged, and a List also accepts the same document more than
        /// once.
        /// </summary>
        public static List<Document> docs = new List<Document>();

        public static List<Document> docsArch = new List<Document>();

        public static List<Document> docsMEP = new List<Document>();

        /// <summary>
        /// On a Dictionary, Add with a key that is already present throws ArgumentException, while
        /// the indexer setter overwrites the existing RevitLinkInstance for that document.
        /// </summary>
        public static Dictionary<Document, RevitLinkInstance> docrli = new Dictionary<Document, RevitLinkInstance>();

        /// <summary>
        /// WPF controls belong to the thread that created them, so these bars and labels may only
        /// be read or updated from their Dispatcher thread.
        /// </summary>
        public static ProgressBar pgDokument;

        public static ProgressBar pgElement;

        public static Label pgDokumentLabel;

        public static Label pgElementLabel;

        /// <summary>
        /// Unlike the list fields, which are created where they are declared, prostupy and
        /// prostupyFiltered are auto-properties that stay null until assigned.
        /// </summary>
        public static List<ProstupDetail> prostupy { get; set; }

        public static List<ProstupDetail> prostupyFiltered { get; set; }

        /// <summary>
        /// elevations is created where it is declared and is not readonly, so code can reassign it
        /// to a new list as well as add to it.
        /// </summary>
        public static List<LevelsElevations> elevations = new List<LevelsElevations>();

        public static XYZ GetVectorFromPoints(XYZ p1, XYZ p2)
        {
            return null;
        }

        public static void InsertFamilyRequest(Document document, ProstupDetail pd)
        {
        }

        public static void InsertFamilyFoValidate(Document document, ProstupDetail pd)
        {
        }

        public static void InsertFamilyProstup(Document document, ProstupDetail pd, Transaction tr)
        {
        }

        public static FamilyInstance InsertFamilyForMerge(Document document, ProstupDetail pd)
        {
            return null;
        }

        public static PlanarFace getFaceFromFamilyHost(FamilyInstance f, Document document)
        {
            return null;
        }

        private static void setParameters(FamilyInstance fInst, double hloubka, ProstupDetail pd)
        {
        }

        public static FamilySymbol getFamilySymbol(string familyName, Document document)
        {
            return null;
        }

        public static Element getElementByGuid(string guid)
        {
            return null;
        }

        /// <summary>
        /// Because pd is passed by ref, the method can assign a new ProstupDetail to the caller's
        /// own variable, not only change the one passed in.
        /// </summary>
        public static void getAllComments(ref ProstupDetail pd, string pdGuid)
        {
        }

        /// <summary>
        /// The four getFace overloads are chosen at compile time by their arguments: a Curve second
        /// argument selects one of the first two, and a PlanarFace selects one of the last two, for
        /// example getFace(el, face) with a PlanarFace picks the two-argument PlanarFace form.
        /// </summary>
        public static Face getFace(Element el, Curve intersectCurve)
        {
            return null;
        }
        public static Face getFace(Element el, Curve intersectCurve, Document document)
        {
            return null;
        }

        public static PlanarFace getFace(Element el, PlanarFace face)
        {
            return null;
        }

        public static PlanarFace getFace(Element el, PlanarFace face, Document document, string stableReferenceHostFace)
        {
            return null;
        }

        public static bool IsVertical(XYZ v)
        {
            return true;
        }

        public static bool IsZero(double a)
        {
            return true;
        }

        public static bool IsZero(double a, double tolerance)
        {
            return true;
        }

        private static Dictionary<string, List<FamilySymbol>> FindFamilyTypes(Document doc, BuiltInCategory cat)
        {
            return null;
        }

        public static List<Document> getLinkedDocuments(Document document, bool setProf)
        {
            return null;
        }

        public static LogicalOrFilter getConstructionFilter()
        {
            return null;
        }

        public static LogicalOrFilter getAllEmentsFilter()
        {
            return null;
        }

        public static List<ProstupElements> getProstupElements(Document document, List<ProstupDetail> knowOtvory, Categorie cat)
        {
            return null;
        }

        private static LogicalOrFilter getFilterbyCategory(Categorie cat)
        {
            return null;
        }

        /// <summary>
        /// Categorie must be a value type, because only value types can be wrapped in Nullable, so
        /// callers check HasValue before reading Value.
        /// </summary>
        public static Categorie? getCatByClass(Element curve)
        {
            return null;
        }

        public static List<ProstupDetail> getCreatedProstupy()
        {
            return null;
        }

        public static List<ElementMaterial> getMaterials(Element el)
        {
            return null;
        }

        public static List<View> findAllViewForElement(Element el, Document doc)
        {
            return null;
        }

        public static Curve ExtendCollisionCurve(Curve collisionCurve)
        {
            return null;
        }

        public static Curve getCollisionCurve(Element constructionElement, Element intersectElement)
        {
            return null;
        }

        /// <summary>
        /// C# requires every out parameter to be assigned on every return path, which is why face
        /// receives a value before returning.
        /// </summary>
        public static XYZ[] getCollisionPoint(Element constructionElement, Element intersectElement, out Face face)
        {
            face = null;
            return null;
        }

        public static List<Solid> getSolid(Element element)
        {
            return null;
        }

        public static SketchPlane NewSketchPlanePassLine(Curve line, Document document)
        {
            return null;
        }

        /// <summary>
        /// Passing toRemove by ref lets the method replace the caller's list variable outright, not
        /// only add items to it.
        /// </summary>
        public static List<ProstupDetail> MergeNewOpening(List<FamilyInstance> fInstances, Document doc, ref List<ProstupDetail> toRemove)
        {
            return null;
        }

        /// <summary>
        /// count and countAfter are out parameters, so both must be assigned before the method
        /// returns.
        /// </summary>
        public static void Merge(ProgressBar pb, Label lb, List<ProstupDetail> lpd, UIDocument uiDoc, out int count, out int countAfter)
        {
            count = 0;
            countAfter = 0;
        }

        public static void MergeRequest(ProgressBar pb, Label lb, List<ProstupDetail> lpd, UIDocument uiDoc, out int count, out int countAfter)
        {
            count = 0;
            countAfter = 0;
        }

        /// <summary>
        /// vyska and sirka are out parameters and must be assigned before the method returns.
        /// </summary>
        public static void getMeasureOfBB(XYZ faceNormal, JtBoundingBoxXyz bb, out double vyska, out double sirka)
        {
            vyska = 0;
            sirka = 0;
        }

        /// <summary>
        /// The four updateFamilyInstanceParameter overloads differ by value type and by whether the
        /// parameter is named by string or BuiltInParameter. Passing the int literal 5 with a
        /// string name selects the double overload, because int converts implicitly to double but
        /// not to bool or string.
        /// </summary>
        public static void updateFamilyInstanceParameter(double value, string parameterName, Element fInst)
        {
        }

        public static void updateFamilyInstanceParameter(bool value, string parameterName, Element fInst)
        {
        }

        public static void updateFamilyInstanceParameter(string value, string parameterName, Element fInst)
        {
        }

        public static void updateFamilyInstanceParameter(string value, BuiltInParameter par, Element fInst)
        {
        }

        public static void exportChybnaGeom()
        {
        }

        public static void unMerge(ProstupDetail pd)
        {
        }

        /// <summary>
        /// Because detail is passed by ref, the method may assign a new ProstupDetail to the
        /// caller's variable.
        /// </summary>
        public static void setMepElementParameters(ref ProstupDetail detail, Element mepElement)
        {
        }

        public static void initSymbols(Document document, int typ)
        {
        }

        public static Face getFaceByStableReference(Element tempEl, FamilyInstance f, Document doc, string[] stabref, string faceID)
        {
            return null;
        }

        public static List<Face> getFaces(Element tempEl)
        {
            return null;
        }

        public static void readElevations(Document doc)
        {
        }

        public static LevelsElevations getLevelForZ(double Z)
        {
            return null;
        }

        public static string getStableRefence(Reference reference)
        {
            return null;
        }
    }
}
