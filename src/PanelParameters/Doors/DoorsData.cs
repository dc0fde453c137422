/*
 * Keeps the doors feature's on/off switch for one document: the flag is read from the document's
 * extensible storage at construction, and switching it saves the flag back to the document and
 * turns an updater on or off. When the updater refuses the change, the flag is set back and saved
 * again, so the stored flag follows the updater's real state. The ribbon icons are then redrawn
 * with the activated or deactivated image for the owner's current image mode.
 */
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RevitTools.Common;
using RevitTools.Internal;
using RevitTools.Internal.UI;
using RevitTools.Licence;
using Resources = RevitTools.Properties.Resources;

namespace RevitTools.PanelParameters.Doors
{
    public class DoorsData : FeatureStore
    {
        private Updater Updater;

        public bool IsEnabled
        {
            get
            {
                return DatasetDoors.IsEnabled;
            }
        }

        public DoorsData(DocumentData documentData) : base(documentData)
        {
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            // The updater is created here, before the flag is read, so it already exists when
            // EnableUpdater is first called.
            Updater = new Updater(DocumentData.AddInId, DocumentData.Document);
            // The saved flag is loaded from the doors' DataStorage element of the active document;
            // without one it is off.
            DatasetDoors.IsEnabled = ActiveDocument.GetDataStorage()
                                                   ?.LookForEntity(DatasetDoors.StorageName)
                                                   ?.GetBoolProperty(DatasetDoors.Activity) == true;
        }

        public void UpdateButtonImage(IconSet iconSet)
        {
            StackPanel stackPanelDoors = iconSet.Doors?.Content as StackPanel;

            // The small button is taken as the panel's first child and the large one as its third;
            // the second child is left alone.
            Button smallButton = stackPanelDoors?.Children[0] as Button;
            Image  smallImage  = smallButton?.Content as Image;

            Button largeButton = stackPanelDoors?.Children[2] as Button;
            Image  largeImage  = largeButton?.Content as Image;

            string mode = DocumentData.Owner.IsEnabledByDefault.Image;

            // Both buttons get the same path, which differs only in its file name, so small and
            // large icons always agree with the flag.
            string imagePath = IsEnabled
                               ? $"/Images/Automatic/{mode}/activated.png"
                               : $"/Images/Automatic/{mode}/deactivated.png";

            smallImage.UpdateImage(imagePath);
            largeImage.UpdateImage(imagePath);
        }

        public void EnableButton(bool isEnabled)
        {
            DatasetDoors.IsEnabled = isEnabled;

            ActiveDocument.SaveStatus(isEnabled);
        }

        public void EnableUpdater(bool isEnabled, IconSet iconSet)
        {
            // The flag is set and saved before the updater is asked; if the updater fails, the
            // opposite call restores and saves the old flag and the method returns before
            // redrawing, so the icon keeps showing the old state.
            EnableButton(isEnabled);

            if (isEnabled)
            {
                if (Updater.Enable() == false)
                {
                    EnableButton(false);
                    return;
                }
            }
            else if (!isEnabled)
            {
                if (Updater.Disable() == false)
                {
                    EnableButton(true);
                    return;
                }
            }

            UpdateButtonImage(iconSet);
        }

        public void SaveStatus()
        {
            ActiveDocument.SaveStatus(IsEnabled);
        }

        private static DoorsData GetDoorsData()
        {
            return AllDocumentData.Values.LookForFeature<DoorsData>();
        }

        public static void UpdateStatus(IconSet iconSet)
        {
            // When no open document's data holds a DoorsData, the icons are left as they are.
            DoorsData doorsData = GetDoorsData();

            doorsData?.UpdateButtonImage(iconSet);
        }

        private void ActiveDocumentChanged(object sender, DocumentProxy args)
        {
        }
    }
}
