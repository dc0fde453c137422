using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

using RevitTools.Controls;

namespace RevitTools.PanelParameters.Doors
{
    public partial class Updater : IUpdater
    {
        /// <summary>
        /// One display name is shared by the updater name, its extra information and the
        /// confirmation window.
        /// </summary>
        public static string Name = Language.m391_Doors;

        private UpdaterId UpdaterId;

        private Document  Document;

        /// <summary>
        /// Reads the shared DatasetDoors flag rather than any state held by this instance.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return DatasetDoors.IsEnabled;
            }
        }

        /// <summary>
        /// The trigger added in RegisterUpdater uses this same id, which pairs the add-in id with
        /// DatasetDoors.UpdaterId.
        /// </summary>
        public Updater(AddInId idAddin, Document document)
        {
            UpdaterId = new UpdaterId(idAddin, DatasetDoors.UpdaterId);
            Document  = document;
        }

        /// <summary>
        /// Each package becomes a door, doors of Unknown type are skipped, and the flag is written
        /// back. Any exception is logged and never leaves Execute.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            try
            {
                DataCollector collector    = new DataCollector(data);
                
                List<DataPackage> packages = collector.GetDataPackages();

                foreach (DataPackage package in packages)
                {
                    Door door = new Door(package);

                    if (door.IsGeometryInvalid)
                        continue;

                    door.SetParameterValue();                                       
                }

                // The stored flag is rewritten in this document on every run.
                Document.SaveStatus(DatasetDoors.IsEnabled);
            }
            catch (Exception ex)
            {
                ex.ToErrorLog(); 
            }
        }

        public string GetAdditionalInformation()
        {
            return Language.m391_Doors;
        }

        public ChangePriority GetChangePriority()
        {
            // ChangePriority orders this updater against the others that run in the same pass.
            return ChangePriority.DoorsOpeningsWindows;
        }

        public UpdaterId GetUpdaterId()
        {
            return UpdaterId;
        }

        public string GetUpdaterName()
        {
            return Language.m391_Doors;
        }

        /// <summary>
        /// The user has to confirm in the window first. Cancelling or a failed registration returns
        /// false, and the updater stays off.
        /// </summary>
        private bool EnableUpdater()
        {
            EnableUpdaterWindow messageBox = new EnableUpdaterWindow();

            if (messageBox.ShowWindow() == CustomResult.Cancel)
                return false;

            if (RegisterUpdater() == false)
                return false;

            Updater.Name.ToWindow();

            return true;
        }

        /// <summary>
        /// The trigger fires on any change to door-category elements, and only in this document.
        /// Any exception during registration is logged and reported as false.
        /// </summary>
        private bool RegisterUpdater()
        {
            try
            {
                ElementCategoryFilter filter = new ElementCategoryFilter(BuiltInCategory.OST_Doors);
                UpdaterRegistry.RegisterUpdater(this);
                UpdaterRegistry.AddTrigger(UpdaterId, Document, filter, Element.GetChangeTypeAny());
            }
            catch (Exception ex)
            {
                ex.ToErrorLog();
                return false;
            }

            return true;
        }

        private bool DisableUpdater()
        {
            try
            {
                Name.ToMessageBox();
                if (UnregisterUpdater() == false)
                    return false;
            }
            catch (Exception ex)
            {
                ex.ToErrorLog();
                return false;
            }

            return true;
        }

        private bool UnregisterUpdater()
        {
            try
            {
                RemoveTrigger();
            }
            catch (Exception ex)
            {
                ex.ToErrorLog();
                return false;
            }

            return true;
        }

        /// <summary>
        /// A false result makes DoorsData reset the stored flag to off.
        /// </summary>
        public bool Enable()
        {
            if (EnableUpdater() == false)
                return false;
            
            return true;
        }

        public bool Disable()
        {
            if (DisableUpdater() == false)
                return false;

            return true;
        }
    }
}
