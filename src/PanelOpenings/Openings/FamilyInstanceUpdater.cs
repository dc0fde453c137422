/*
 * Implements Revit's IUpdater interface for dynamic model updates. Execute makes no change to the
 * document, and each query method returns null or the enum's default value, so the updater reports
 * no id, name or extra information.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

using Ixsato.ExtensionMethods;

using RevitTools.PanelOpenings.Openings;

namespace RevitTools.PanelOpenings.Openings
{
    public class FamilyInstanceUpdater : IUpdater
    {
        AddInId mAddinId = null;
        UpdaterId mUpdaterId = null;
        /// <summary>
        /// Static, so one value is shared by every instance; it starts true.
        /// </summary>
        public static bool isUpdaterEnabled = true;
        /// <summary>
        /// The id argument is not stored, so mAddinId and mUpdaterId stay null.
        /// </summary>
        public FamilyInstanceUpdater(AddInId id)
        {

        }

        public void Execute(UpdaterData data)
        {
            
        }

        public string GetAdditionalInformation()
        {
            return null;
        }

        public ChangePriority GetChangePriority()
        {
            // default gives the ChangePriority value whose numeric value is zero.
            return default;
        }

        public UpdaterId GetUpdaterId()
        {
            return null;
        }

        public string GetUpdaterName()
        {
            return null;
        }

    }
}
