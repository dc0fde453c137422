using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitTools.BIMBI;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// The openings' work on the model, run by RequestHandler: finds where ducts, pipes, cable trays
    /// and conduits cross walls and floors (by their bounding boxes), places the opening family at
    /// each crossing and keeps each opening's ProstupDetail in its extensible storage (SchemaProstup).
    /// Sizes in a ProstupDetail are millimetres; its centre point is in Revit's feet.
    /// </summary>
    public static class Prostup
    {
        /// <summary>
        /// The opening family (Prostup.rfa); its instance parameters carry the ProstupDetail names.
        /// </summary>
        public const string FamilyName = "Prostup";
        /// <summary>
        /// The updaters leave the changes made under this name to the requests themselves.
        /// </summary>
        public const string TransactionName = "Prostupy";
        /// <summary>
        /// Revit's internal length unit is the foot: 1 ft = 304.8 mm, so 0.5 ft is stored here as
        /// 152.4 mm.
        /// </summary>
        const double mmPerFoot = 304.8;

        /// <summary>
        /// The opening family's parameter names are the ProstupDetail property names that
        /// updateProstup writes.
        /// </summary>
        public static string[] setSharedParameters()
        {
            return new[] { nameof(ProstupDetail.OtvorSirka), nameof(ProstupDetail.OtvorVyska), nameof(ProstupDetail.OtvorPrumer),
                nameof(ProstupDetail.Hloubka), nameof(ProstupDetail.PozarniUcpavka), nameof(ProstupDetail.PozarniUcpavkaName) };
        }

        /// <summary>
        /// Runs the actions in one transaction, each on every opening: the given list, or else the
        /// openings the action means (all new crossings, all placed openings, or pd).
        /// </summary>
        public static void Execute(UIDocument uidoc, List<ActionID> actionIDs, ProstupDetail pd, List<ProstupDetail> lpd)
        {
            Document document = uidoc.Document;
            using (Transaction trans = new Transaction(document, TransactionName))
            {
                // If an exception escapes, the transaction is left uncommitted, and disposing it
                // rolls back every action in the run.
                trans.Start();
                foreach (ActionID actionID in actionIDs)
                    foreach (ProstupDetail detail in lpd ?? getProstupy(document, actionID, pd))
                        makeAction(actionID, uidoc, detail);
                trans.Commit();
            }
        }

        static List<ProstupDetail> getProstupy(Document document, ActionID actionID, ProstupDetail pd)
        {
            switch (actionID)
            {
                case ActionID.InsertOtvorAll:
                case ActionID.InsertRequestAll:
                    // Both insert-all actions take every uncovered crossing in every category.
                    return getNewProstupy(document, Categorie.Vse);
                case ActionID.DeleteElements:
                case ActionID.DeleteRequests:
                case ActionID.Validate:
                case ActionID.FindChangedGeometry:
                    // ToList copies the cache's values, so deleting openings while iterating does
                    // not change the list being enumerated.
                    return ProstupyCacheModel.GetProstups(document).Values.ToList();
                default:
                    return new List<ProstupDetail> { pd };
            }
        }

        public static void makeAction(ActionID actionID, UIDocument uidoc, ProstupDetail pd)
        {
            Document document = uidoc.Document;
            switch (actionID)
            {
                case ActionID.InsertOtvor:
                case ActionID.InsertOtvorAll:
                    InsertFamilyProstup(document, pd, ProstupStatus.Created);
                    break;
                case ActionID.InsertRequest:
                case ActionID.InsertRequestAll:
                    InsertFamilyProstup(document, pd, ProstupStatus.Request);
                    break;
                case ActionID.Delete:
                case ActionID.DeleteElements:
                    deleteProstup(document, pd);
                    break;
                case ActionID.DeleteRequests:
                    // Only requests are removed; created openings survive DeleteRequests.
                    if (pd.ProstupStatus == ProstupStatus.Request)
                        deleteProstup(document, pd);
                    break;
                case ActionID.UpdateOdsazeni:
                    // A new offset changes the opening's size, so the size is worked out again
                    // before it is written.
                    setOtvor(pd);
                    updateProstup(document, pd);
                    break;
                case ActionID.UpdateInformation:
                case ActionID.UpdateVyskaSirka:
                case ActionID.UpdatePrumer:
                case ActionID.UpdatePozarniUcpavka:
                case ActionID.UpdatePozarniUcpavkaName:
                    updateProstup(document, pd);
                    break;
                case ActionID.Validate:
                case ActionID.FindChangedGeometry:
                    validate(document, pd);
                    break;
                case ActionID.SetSectionBox:
                    showProstup(uidoc, pd);
                    break;
            }
        }

        /// <summary>
        /// The crossings of the category's MEP curves with walls and floors that no known opening
        /// covers yet, each as a new opening's detail.
        /// </summary>
        public static List<ProstupDetail> getNewProstupy(Document document, Categorie cat)
        {
            return getProstupElements(document, ProstupyCacheModel.GetProstups(document).Values.ToList(), cat).Select(getProstupDetail).ToList();
        }

        public static List<ProstupElements> getProstupElements(Document document, List<ProstupDetail> knowOtvory, Categorie cat)
        {
            // Every host object is collected once and checked against every MEP curve.
            List<Element> constructions = new FilteredElementCollector(document).OfClass(typeof(HostObject)).ToList();
            List<ProstupElements> found = new List<ProstupElements>();
            foreach (Element mep in new FilteredElementCollector(document).OfClass(typeof(MEPCurve)))
            {
                // Vse takes every curve. For any other category, a curve of an unknown class gives
                // null and is skipped.
                if (cat != Categorie.Vse && getCatByClass(mep) != cat)
                    continue;
                foreach (Element construction in constructions)
                {
                    // The test is box against box, not the solids.
                    if (getCollisionBox(construction, mep) == null)
                        continue;
                    // A pair counts as covered when one opening records this host and lists this
                    // curve among its curves.
                    if (knowOtvory.Any(pd => pd.ConstructionElementGuidId == construction.UniqueId && pd.MepElementsGuidId.Contains(mep.UniqueId)))
                        continue;
                    found.Add(new ProstupElements() { MepElement = mep, ConstructionELement = construction });
                }
            }
            return found;
        }

        public static Categorie? getCatByClass(Element curve)
        {
            if (curve is Duct)
                return Categorie.Potrubi;
            if (curve is Pipe)
                return Categorie.Trubky;
            if (curve is CableTray)
                return Categorie.KabeloveLavky;
            if (curve is Conduit)
                return Categorie.InstalacniTrubky;
            return null;
        }

        /// <summary>
        /// Where the two boxes overlap, or null when they do not.
        /// </summary>
        public static BoundingBoxXYZ getCollisionBox(Element constructionElement, Element intersectElement)
        {
            // A null box means the element has no extent, and then there is no crossing.
            BoundingBoxXYZ a = constructionElement.get_BoundingBox(null);
            BoundingBoxXYZ b = intersectElement.get_BoundingBox(null);
            if (a == null || b == null)
                return null;
            // The overlap is the larger min and the smaller max on each axis: X ranges 0..4 and
            // 3..6 give 3..4.
            XYZ min = new XYZ(Math.Max(a.Min.X, b.Min.X), Math.Max(a.Min.Y, b.Min.Y), Math.Max(a.Min.Z, b.Min.Z));
            XYZ max = new XYZ(Math.Min(a.Max.X, b.Max.X), Math.Min(a.Max.Y, b.Max.Y), Math.Min(a.Max.Z, b.Max.Z));
            // Boxes that only touch count as no crossing; for example, a.Max.X = 2 and b.Min.X = 2
            // give zero width.
            if (min.X >= max.X || min.Y >= max.Y || min.Z >= max.Z)
                return null;
            return new BoundingBoxXYZ() { Min = min, Max = max };
        }

        public static ProstupDetail getProstupDetail(ProstupElements pe)
        {
            ProstupDetail pd = new ProstupDetail()
            {
                ProstupDetailGuid = Guid.NewGuid().ToString(),
                ConstructionElementGuidId = pe.ConstructionELement.UniqueId,
                CutObjectName = pe.ConstructionELement.Name,
                ProstupStatus = ProstupStatus.New,
                Comments = new List<Comments>()
            };
            setMepElementParameters(ref pd, pe.MepElement);
            // The box is computed again here, because getProstupElements keeps only the pair.
            setCollision(pd, getCollisionBox(pe.ConstructionELement, pe.MepElement), pe.MepElement);
            return pd;
        }

        /// <summary>
        /// The MEP curve's name, category and size, its offset from the setup and the opening's size.
        /// </summary>
        public static void setMepElementParameters(ref ProstupDetail detail, Element mepElement)
        {
            MEPCurve curve = (MEPCurve)mepElement;
            detail.MepElementsGuidId = new List<string>() { curve.UniqueId };
            detail.MEPCurveName = curve.Name;
            detail.Category = getCatByClass(curve) ?? Categorie.Vse;
            // A positive diameter marks the curve as round.
            detail.IsMEPCurveRound = curve.Diameter > 0;
            detail.MEPCurvePrumer = curve.Diameter * mmPerFoot;
            detail.MEPCurveSirka = curve.Width * mmPerFoot;
            detail.MEPCurveVyska = curve.Height * mmPerFoot;
            // For example "250" for a round curve, or "400x200" for a rectangular one.
            detail.MEPCurveDimension = detail.IsMEPCurveRound ? detail.MEPCurvePrumer.ToString() : detail.MEPCurveSirka + "x" + detail.MEPCurveVyska;
            // The offset is looked up by the larger side, so a 400 x 200 duct uses 400.
            double size = detail.IsMEPCurveRound ? detail.MEPCurvePrumer : Math.Max(detail.MEPCurveSirka, detail.MEPCurveVyska);
            // getOdsazeni's result is taken as feet and turned into millimetres like the other
            // sizes.
            detail.Odsazeni = SetupOdsazeni.getOdsazeni(detail.Category, size) * mmPerFoot;
            setOtvor(detail);
        }

        /// <summary>
        /// The opening is the MEP curve's size with the offset on each side.
        /// </summary>
        public static void setOtvor(ProstupDetail pd)
        {
            pd.OpenType = pd.IsMEPCurveRound ? OpenTypes.Circle : OpenTypes.Rectangle;
            // A 250 mm pipe with a 25 mm offset gets a 300 mm opening. The sizes that do not apply
            // to the shape are 0.
            pd.OtvorPrumer = pd.IsMEPCurveRound ? pd.MEPCurvePrumer + 2 * pd.Odsazeni : 0;
            pd.OtvorSirka = pd.IsMEPCurveRound ? 0 : pd.MEPCurveSirka + 2 * pd.Odsazeni;
            pd.OtvorVyska = pd.IsMEPCurveRound ? 0 : pd.MEPCurveVyska + 2 * pd.Odsazeni;
        }

        /// <summary>
        /// The crossing's centre, and its depth along the MEP curve.
        /// </summary>
        static void setCollision(ProstupDetail pd, BoundingBoxXYZ box, Element mepElement)
        {
            // The centre stays in feet.
            XYZ center = (box.Min + box.Max) * 0.5;
            pd.centerPoint_X = center.X;
            pd.centerPoint_Y = center.Y;
            pd.centerPoint_Z = center.Z;
            XYZ d = ((LocationCurve)mepElement.Location).Curve.GetEndPoint(1) - ((LocationCurve)mepElement.Location).Curve.GetEndPoint(0);
            d = d.Normalize();
            XYZ size = box.Max - box.Min;
            // The depth is the box's extent along the curve's direction. A curve along X through a
            // box 0.8 ft deep in X gives 0.8 × 304.8 = 243.84 mm.
            pd.Hloubka = (Math.Abs(d.X) * size.X + Math.Abs(d.Y) * size.Y + Math.Abs(d.Z) * size.Z) * mmPerFoot;
        }

        public static FamilySymbol getFamilySymbol(string familyName, Document document)
        {
            // The first type of the family found is the one placed.
            return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().FirstOrDefault(s => s.FamilyName == familyName);
        }

        /// <summary>
        /// Places the opening family at the crossing in its wall or floor (an opening already placed
        /// only takes the new status), and stores the detail on it.
        /// </summary>
        public static FamilyInstance InsertFamilyProstup(Document document, ProstupDetail pd, ProstupStatus status)
        {
            // When the stored id finds no opening, a new one is placed.
            FamilyInstance fInst = document.GetElement(pd.OtvorGuidID ?? "") as FamilyInstance;
            if (fInst == null)
            {
                FamilySymbol symbol = getFamilySymbol(FamilyName, document)
                    ?? throw new InvalidOperationException(FamilyName + ".rfa");
                // A type must be active before instances of it are placed.
                if (!symbol.IsActive)
                    symbol.Activate();
                Element host = document.GetElement(pd.ConstructionElementGuidId);
                fInst = document.Create.NewFamilyInstance(new XYZ(pd.centerPoint_X, pd.centerPoint_Y, pd.centerPoint_Z), symbol, host, StructuralType.NonStructural);
                // The id is stored before updateProstup, which finds the opening by it.
                pd.OtvorGuidID = fInst.UniqueId;
            }
            pd.ProstupStatus = status;
            updateProstup(document, pd);
            return fInst;
        }

        /// <summary>
        /// Writes the detail's sizes to the opening's parameters and the detail to its storage.
        /// </summary>
        public static void updateProstup(Document document, ProstupDetail pd)
        {
            // A detail whose opening is gone is not written and does not enter the cache.
            if (!(document.GetElement(pd.OtvorGuidID ?? "") is FamilyInstance fInst))
                return;
            // Family parameters take feet, so the millimetre sizes are divided back: 300 mm gives
            // about 0.984 ft.
            updateFamilyInstanceParameter(pd.OtvorSirka / mmPerFoot, nameof(ProstupDetail.OtvorSirka), fInst);
            updateFamilyInstanceParameter(pd.OtvorVyska / mmPerFoot, nameof(ProstupDetail.OtvorVyska), fInst);
            updateFamilyInstanceParameter(pd.OtvorPrumer / mmPerFoot, nameof(ProstupDetail.OtvorPrumer), fInst);
            updateFamilyInstanceParameter(pd.Hloubka / mmPerFoot, nameof(ProstupDetail.Hloubka), fInst);
            updateFamilyInstanceParameter(pd.PozarniUcpavka, nameof(ProstupDetail.PozarniUcpavka), fInst);
            updateFamilyInstanceParameter(pd.PozarniUcpavkaName ?? "", nameof(ProstupDetail.PozarniUcpavkaName), fInst);
            new SchemaProstup().addInformation(fInst, pd);
            // The cache is keyed by the opening's ElementId; this adds the detail or replaces it.
            ProstupyCacheModel.GetProstups(document)[fInst.Id] = pd;
        }

        public static void deleteProstup(Document document, ProstupDetail pd)
        {
            Element fInst = document.GetElement(pd.OtvorGuidID ?? "");
            if (fInst == null)
                return;
            ElementId id = fInst.Id;
            document.Delete(id);
            // The cache entry goes with the element, so later whole-model actions do not meet it.
            ProstupyCacheModel.RemoveProstups(id, document);
        }

        /// <summary>
        /// Checks the opening against its crossing: gone (the MEP curve or the host deleted, or they
        /// no longer cross) marks it invalid, a crossing elsewhere marks it moved to there.
        /// </summary>
        public static void validate(Document document, ProstupDetail pd)
        {
            Element construction = document.GetElement(pd.ConstructionElementGuidId ?? "");
            // The first MEP curve still in the model stands for the opening.
            Element mep = (pd.MepElementsGuidId ?? new List<string>()).Select(g => document.GetElement(g)).FirstOrDefault(e => e != null);
            BoundingBoxXYZ box = construction == null || mep == null ? null : getCollisionBox(construction, mep);
            // The opening itself is left in place; only its detail is marked.
            if (box == null)
            {
                pd.IsInvalid = true;
                pd.ProstupStatus = ProstupStatus.Deleted;
            }
            else
            {
                XYZ center = (box.Min + box.Max) * 0.5;
                XYZ old = new XYZ(pd.centerPoint_X, pd.centerPoint_Y, pd.centerPoint_Z);
                // If the opening is gone or not point-based, it is compared with the stored
                // centre.
                XYZ placed = (document.GetElement(pd.OtvorGuidID ?? "")?.Location as LocationPoint)?.Point ?? old;
                // old was read before this call, because setCollision overwrites the stored centre
                // and depth.
                setCollision(pd, box, mep);
                // The opening is marked moved when the crossing or the placed opening lies more
                // than 1e-6 ft from the other. The opening is not moved here.
                if ((center - old).GetLength() > 1e-6 || (center - placed).GetLength() > 1e-6)
                {
                    pd.IsMoved = true;
                    pd.ProstupStatus = ProstupStatus.Moved;
                }
            }
            // The result is written to storage and cache whether the opening is valid or not.
            updateProstup(document, pd);
        }

        /// <summary>
        /// Selects the opening and, in a 3D view, boxes the view around it.
        /// </summary>
        public static void showProstup(UIDocument uidoc, ProstupDetail pd)
        {
            Element fInst = uidoc.Document.GetElement(pd.OtvorGuidID ?? "");
            if (fInst == null)
                return;
            // The opening is selected in any view; only a 3D view also gets the section box.
            uidoc.Selection.SetElementIds(new List<ElementId>() { fInst.Id });
            if (uidoc.ActiveView is View3D view)
            {
                XYZ center = new XYZ(pd.centerPoint_X, pd.centerPoint_Y, pd.centerPoint_Z);
                // The half-side is the largest opening size plus the depth: a 300 mm opening with
                // 250 mm depth gives 550 mm, about 1.80 ft each way.
                double r = (Math.Max(pd.OtvorPrumer, Math.Max(pd.OtvorSirka, pd.OtvorVyska)) + pd.Hloubka) / mmPerFoot;
                XYZ half = new XYZ(r, r, r);
                view.SetSectionBox(new BoundingBoxXYZ() { Min = center - half, Max = center + half });
            }
        }

        public static void updateFamilyInstanceParameter(double value, string parameterName, Element fInst)
        {
            Parameter p = fInst.LookupParameter(parameterName);
            // A missing or read-only parameter is skipped, so a family without one still takes the
            // rest.
            if (p != null && !p.IsReadOnly)
                p.Set(value);
        }

        public static void updateFamilyInstanceParameter(bool value, string parameterName, Element fInst)
        {
            Parameter p = fInst.LookupParameter(parameterName);
            if (p != null && !p.IsReadOnly)
                p.Set(value ? 1 : 0);
        }

        public static void updateFamilyInstanceParameter(string value, string parameterName, Element fInst)
        {
            Parameter p = fInst.LookupParameter(parameterName);
            if (p != null && !p.IsReadOnly)
                p.Set(value);
        }
    }
}
