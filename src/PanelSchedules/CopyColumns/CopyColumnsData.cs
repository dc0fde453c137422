using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using RevitTools.Internal;
using System.IO;
using System.Xml.Serialization;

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

        /// <summary>
        /// Another name of RuleCollection; rules set here (read from a file) belong to this
        /// document.
        /// </summary>
        [XmlIgnore]
        public RuleCollection Rules
        {
            get { return this.RuleCollection; }
            set { this.RuleCollection = new RuleCollection(this.DocumentData, value.Rules); }
        }

        /// <summary>
        /// The window's controls while it is open; null otherwise.
        /// </summary>
        [XmlIgnore]
        public ControlsManager ControlsManager;

        /// <summary>
        /// Options that belong to no document: read from a file, or a rule being edited.
        /// </summary>
        public CopyColumnsData()
        {
            this.InitializeProperties();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CopyColumnsData(DocumentData documentData) : base(documentData)
        {
            this.InitializeProperties();

            // The stored options are loaded on creation; each save of the project runs the
            // handler.
            this.LoadOptions();
            this.DocumentData.Events.DocumentSaving += this.OnSavingEvent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties()
            {
                this.RunOnSave = false;
                this.RuleCollection = new RuleCollection(this.DocumentData, null);
            }

        /// <summary>
        /// With run on save, the checked rules are copied; the options are then stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSavingEvent(object sender, RevitAPIPreDocEventArgs e)
            {
                if (this.RunOnSave)
                    new CopyMachine(this.RuleCollection, this.DocumentData.Document).CopyOnSave();
                this.SaveData();
            }

        /// <summary>
        /// Stores the options in the project's data storage of this feature.
        /// </summary>
        public void SaveData()
            {
                Document document = this.DocumentData.Document;
                using (Transaction transaction = new Transaction(document))
                {
                    transaction.Start(Dataset.DataStorageName);

                    DataStorage storage = Utils.FindDataStorage(document, Execute.FileName);
                    if (storage == null)
                    {
                        storage = DataStorage.Create(document);
                        storage.Name = Execute.FileName;
                    }

                    Entity entity = new Entity(Utils.GetSchema());
                    entity.Set("RunOnSave", this.RunOnSave);
                    entity.Set("RuleCollection", Utils.SerializeObject(this.RuleCollection));
                    storage.SetEntity(entity);

                    transaction.Commit();
                }
            }

        public void SaveToDocument(Document document)
            {
                this.SaveData();
            }

        public static CopyColumnsData FromXmlFile(string filePath)
            {
                using (var reader = new StreamReader(filePath))
                    return (CopyColumnsData)new XmlSerializer(typeof(CopyColumnsData)).Deserialize(reader);
            }

        public void ToXmlFile(string filePath)
            {
                using (var writer = new StreamWriter(filePath))
                    new XmlSerializer(typeof(CopyColumnsData)).Serialize(writer, this);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadOptions()
            {
                DataStorage storage = Utils.FindDataStorage(this.DocumentData.Document,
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
