using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using RevitTools.Internal;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Project-stored options for this feature: the run-on-save flag and the copy rules.
    /// </summary>
    public class CopyColumnsData : FeatureStore
    {
    public bool RunOnSave;

        public RuleCollection RuleCollection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CopyColumnsData(DocumentData documentData) : base(documentData)
        {
            this.InitializeProperties();

            // The handler is called directly on creation, so stored options are loaded and saved
            // back at once. It reads neither argument, so nulls are accepted.
            this.OnSavingEvent(null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties()
            {
                this.RunOnSave = false;
                this.RuleCollection = new RuleCollection(this.DocumentData, null);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSavingEvent(object sender, RevitAPIPreDocEventArgs e)
            {
                this.LoadOptions();
                this.SaveData();
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOptions()
            {
                DataStorage storage = this.DocumentData.Document.GetDataStorage(
                    RevitTools.PanelSchedules.CopyColumns.Execute.FileName);

                if (storage == null)
                {
                    // With no storage in the project, the defaults set above are kept.
                    return;
                }

                Entity entity = storage.GetEntity(Utils.GetSchema());

                this.RunOnSave = entity.Get<bool>("RunOnSave");
                this.RuleCollection.LoadRules(ref entity);
            }
    }
}
