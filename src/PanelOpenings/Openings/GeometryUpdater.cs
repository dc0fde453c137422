/*
 * Revit dynamic updater that runs on added, modified and deleted elements and keeps the opening
 * cache in ProstupyCacheModel in step with them. Elements with cached openings are checked for
 * intersecting openings, and others are checked against cached intersections. Ids of deleted
 * elements are passed to the cache for removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.BIMBI;

namespace RevitTools.PanelOpenings.Openings;

public class GeometryUpdater : IUpdater
{
    #region Vars

    private AddInId mAddinId;
    private UpdaterId mUpdaterId;
    public static bool isUpdaterEnabled = true;
    public static Dictionary<string, DateTime> oldData;

    #endregion

    public GeometryUpdater(AddInId id)
    {
        mAddinId = id;
        // Revit identifies the updater by this id, so the GUID must stay the same across sessions.
        mUpdaterId = new UpdaterId(mAddinId, new Guid("3C1D9B52-7E4A-4F0B-9A61-5D2C8E7B4F30"));
    }

    public void Execute(UpdaterData data)
    {
        try
        {
            // The flag is static, so turning it off mutes every instance until it is turned back
            // on.
            if (isUpdaterEnabled == false)
                return;
            var updaterData = data;
            var document = updaterData.GetDocument();
            var addedElementIds = updaterData.GetAddedElementIds();
            var modifiedElementIds = updaterData.GetModifiedElementIds();
            // The set removes duplicates. For example, with added {5} and modified {5, 7}, ids 5
            // and 7 are each visited once.
            foreach (var elementId in addedElementIds.Concat(modifiedElementIds).ToHashSet())
            {
                var el = document.GetElement(elementId);

                #region Get ProstupDetails of updated element
                // Get all Prostup Elements with details 
                // Validate if element has any openings defined.
                List<ProstupDetail> pds;
                // is prostup element
                if (ProstupyCacheModel.HasProstups(el))
                {
                    //Find intersected prostups for element to validate new location.
                    pds = ((FamilyInstance)el).FindInstersectingProstups(document);
                }
                else
                {
                    // no prostups in cache fo this element. Do nothing unless the element is intersecting within prostups
                    pds = ProstupyCacheModel.GetCachedIntersectingProstups(data.GetTransactionNames().FirstOrDefault(), document, el);
                    // Elements with no cached openings and no intersections are skipped, so
                    // CheckPending is not called for them.
                    if (pds.Count == 0)
                        continue;
                }
                #endregion
                    
                ProstupyCacheModel.CheckPending();
            }

            #region Element is deleted
            // Deleted elements can no longer be fetched from the document, so only their ids are
            // passed on.
            foreach (var elementId in data.GetDeletedElementIds())
            {
                // Delete ProstupDetail
                ProstupyCacheModel.RemoveProstups(elementId, document);
            }
            // Runs once after the deletions, even when there are none.
            ProstupyCacheModel.CheckPending();
            #endregion
        }
        catch (Exception e)
        {

        }
    }

    public static bool validate(List<ProstupDetail> pds, Document document)
    {
        return true;
    }

    private static void deleteElement(ProstupDetail pd, SchemaProstup sp, Document document)
    {
    }

    private static void addElementChangeTimeStamp(FamilyInstance f)
    {
        // Stores DateTime.Now as its ToBinary long. Nothing is written when the parameter is
        // missing or read-only.
        var p = f.LookupParameter("BIMBIProstupChangeTimeStamp");
        if (p != null && !p.IsReadOnly)
            p.Set(DateTime.Now.ToBinary());
    }

    private static XYZ[] tempRemoveProstupFindIntersect(FamilyInstance prostupElement, Document document,
        Element constructionElement, Element mepElement)
    {
        return null;
    }

    public string GetAdditionalInformation()
    {
        return null;
    }

    public ChangePriority GetChangePriority()
    {
        return ChangePriority.DoorsOpeningsWindows;
    }

    public UpdaterId GetUpdaterId()
    {
        return mUpdaterId;
    }

    public string GetUpdaterName()
    {
        // Uses nameof, so renaming the class changes the reported name.
        return nameof(GeometryUpdater);
    }
}
