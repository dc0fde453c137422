using RevitTools.Internal.Data;
using Autodesk.Revit.UI;
using RevitTools.Properties;
using System.IO;
using System.Reflection;
using RevitTools.Core.Common;
using System;
using System.Collections.Generic;
using System.Windows;

namespace RevitTools.Internal.UI.Toolbars
{
    /// <summary>
    /// Wraps one Revit ribbon panel built from a PanelData and keeps its child structures so their
    /// images and labels can be refreshed later.
    /// </summary>
    public class RibbPanel
    {
        EventHandler Watcher;
        private PanelData Panel;
        private ParentData ParentData;
        private RibbonPanel RibbonPanel;
        private List<IStructure> Structures;

        /// <summary>
        /// The constructor stops early if the panel is null or disabled, or if the ribbon panel
        /// cannot be created. RibbonPanel then stays null, and UpdateImages, UpdateLocalizations and
        /// UpdateName return without doing anything.
        /// </summary>
        public RibbPanel(PanelData panel, string tabName)
        {
            //Control de elementos que utiliza un addin que ha sido borrado de forma física
            if (panel == null) return;
            //Control de elementos temporalmente desabilitados
            if (panel.Disabled) return;

            Panel = panel;
            // ParentData is serialized into the pulldown's LongDescription, so the button carries
            // its add-in and panel IDs.
            ParentData = new ParentData()
            {
                AddIn = RevitTools.Instance.Name,
                Panel = Panel.ID
            };
            if (!CreatePanel(tabName)) return;
            CreatePanelStructure();
        }

        private bool CreatePanel(string tabName)
        {
            try
            {
                // "Add-Ins" is Revit's built-in tab, and the overload without a tab name targets
                // it. Any other name must already exist as a tab.
                if (tabName != "Add-Ins")
                    RibbonPanel = RevitTools.Instance.UiControlledApplication.CreateRibbonPanel(tabName, Panel.Name);
                else
                {
                    RibbonPanel = RevitTools.Instance.UiControlledApplication.CreateRibbonPanel(Panel.Name);
                    // RibbTab registers no rename handler for the Add-Ins tab, so these panels
                    // refresh their own title at startup and on every view activation.
                    RevitTools.Instance.UiControlledApplication.ControlledApplication.ApplicationInitialized += (sender, e) =>
                    {
                        UpdateName();
                    };

                    RevitTools.Instance.UiControlledApplication.ViewActivated += (sender, e) =>
                    {
                        UpdateName();
                    };
                }
                return true;
            }
            catch
            {
                // Any creation error returns false, and the constructor skips building buttons.
                return false;
            }
        }

        private void CreatePanelStructure()
        {
            if (RibbonPanel == null) return;
            Structures = new List<IStructure>();
            // A pulldown panel puts every item under one dropdown button and follows licence and
            // document events for visibility. A flat panel adds each item directly.
            if (Panel.IsPulldown)
            {
                //Creación de monitorización de cambios de visibilidad del panel
                CheckVisible(Panel, null);
                // The direct call above sets the initial visibility. These handlers keep it in
                // step when the licence changes or a document opens or closes.
                Watcher = new EventHandler(CheckVisible);
                Licensing.InformationChanged += Watcher;
                RevitTools.Instance.UiControlledApplication.ControlledApplication.DocumentOpened += CheckVisible;
                RevitTools.Instance.UiControlledApplication.ControlledApplication.DocumentClosed += CheckVisible;

                //Creación del panel desplegable
                var pullDownButtonData = new PulldownButtonData("PullDownButton" + Panel.Name, Panel.Name);
                // The setting is cast from an untyped value. In text mode the button gets no
                // image.
                if (!(bool)Properties.Settings.Default.UseTextInButton && !string.IsNullOrEmpty(Panel.Icon))
                {
                    var image = Helper.GetBitmapImage(Assembly.GetExecutingAssembly(), Panel.Icon, ImageType.ByDefinition);
                    pullDownButtonData.LargeImage = image;
                }

                //Añadir la información del AddIn, Panel y Parent
                pullDownButtonData.LongDescription = ParentData.ToJson();
                //Añadir el tooltip al botón
                if (Panel.ToolTip != null)
                    pullDownButtonData.ToolTip = Panel.ToolTip.ToString();
                // AddItem returns RibbonItem; the cast holds because the data passed in is
                // PulldownButtonData.
                var pullDownButton = (PulldownButton)RibbonPanel.AddItem(pullDownButtonData);
                pullDownButton.Visible = Panel.Visible;

                //Creación de las ventanas constituyentes del panel
                foreach (var item in Panel.Items)
                {
                    var ribbonButton = new RibbonButton(item);
                    Structures.Add(ribbonButton);
                }

                foreach (var item in Panel.Structures)
                {
                    var structure = item.GetIStructure();
                    Structures.Add(structure);
                }

                // A panel with no items is hidden so no empty button shows.
                if (Structures.Count == 0)
                {
                    pullDownButton.Visible = false;
                    RibbonPanel.Visible = false;
                }
                else
                {
                    //Registro de los elemenetos del Ribbon
                    RevitTools.Instance.SetEvents();
                    // A pulldown only takes push buttons, so each structure's RibbonItemData must
                    // be PushButtonData or this cast throws.
                    Structures.ForEach(item => pullDownButton.AddPushButton((PushButtonData)item.RibbonItemData));
                }

                System.Diagnostics.Debug.WriteLine($"\tPullDownButton {Panel.Name}");
            }
            else
            {
                foreach (var item in Panel.Items)
                {
                    var ribbonButton = new RibbonButton(item);
                    Structures.Add(ribbonButton);
                }

                foreach (var item in Panel.Structures)
                {
                    var structure = item.GetIStructure();
                    Structures.Add(structure);
                }

                if (Structures.Count == 0)
                {
                    RibbonPanel.Visible = false;
                }
                else
                {
                    //Registro de los elemenetos del Ribbon
                    Structures.ForEach(item => RibbonPanel.AddItem(item.RibbonItemData));
                }
            }
        }

        /// <summary>
        /// Visibility is set through RegisterAction, and only when the licence result differs from
        /// the current state.
        /// </summary>
        private void CheckVisible(object sender, EventArgs e)
        {
            bool visible = Licensing.ShowUI(Panel.LicenseProtected);
            if (visible != RibbonPanel.Visible)
                RevitTools.Instance.RegisterAction(() => RibbonPanel.Visible = visible);
        }

        /// <summary>
        /// Loads the large image from the icon, then derives the small one by encoding it to PNG
        /// and decoding it at 18 pixels. Freeze makes the bitmaps immutable so they can be used
        /// across threads.
        /// </summary>
        public void UpdateImages()
        {
            if (RibbonPanel == null) return;
            if (!(bool) Properties.Settings.Default.UseTextInButton)
            {
                try
                {
                    var image = Helper.GetBitmapImage(Assembly.GetAssembly(typeof(RevitTools)), Panel.Icon, ImageType.ByDefinition);
                    image.Freeze();
                    RibbonPanel.LargeImage = image;
                    var definitionImageBytes = Helper.GetPngAsByte(image);
                    // If PNG encoding gives nothing, the small image and the child images keep
                    // their previous values.
                    if (definitionImageBytes == null) return;
                    var memoryStream = new MemoryStream(definitionImageBytes);
                    var image2 =  Helper.GetBitmapImage(memoryStream, 18);
                    image2.Freeze();
                    RibbonPanel.Image = image2;
                    if (Structures == null) return;
                    Structures.ForEach(item => item.UpdateImages());
                }
                catch (Exception ex)
                {
                    // Errors are only traced, so one bad icon does not break the whole refresh.
                    System.Diagnostics.Debug.WriteLine($"Error in update 1: {ex}");
                }
            }
            else
            {
                // In text mode both images are cleared and only titles show.
                RibbonPanel.LargeImage = null;
                RibbonPanel.Image = null;
            }
        }

        /// <summary>
        /// Same steps as above, but icons come from the given set, which is also passed to the
        /// children.
        /// </summary>
        public void UpdateImages(IconSet iconSet)
        {
            if (RibbonPanel == null) return;
            if (!(bool) Properties.Settings.Default.UseTextInButton)
            {
                try
                {
                    var image = Helper.GetBitmapImage(Assembly.GetAssembly(typeof(RevitTools)), Panel.Icon, iconSet);
                    image.Freeze();
                    RibbonPanel.LargeImage = image;
                    var definitionImageBytes = Helper.GetPngAsByte(image);
                    if (definitionImageBytes == null) return;
                    var memoryStream = new MemoryStream(definitionImageBytes);
                    var image2 =  Helper.GetBitmapImage(memoryStream, 18);
                    image2.Freeze();
                    RibbonPanel.Image = image2;
                    if (Structures == null) return;
                    Structures.ForEach(item => item.UpdateImages(iconSet));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Error in update 1: {ex}");
                }
            }
            else
            {
                RibbonPanel.LargeImage = null;
                RibbonPanel.Image = null;
            }
        }

        public void UpdateLocalizations()
        {
            if (Structures == null) return;
            Structures.ForEach(item => item.UpdateLocalization());
        }

        public void UpdateName()
        {
            if (RibbonPanel == null) return;
            RibbonPanel.Title = Panel.Name;
            Structures.ForEach(item => item.UpdateLocalization());
        }

        /// <summary>
        /// Depth-first search by feature name through nested structures. Returns the first Button
        /// that matches, or null.
        /// </summary>
        public Button GetButton(string featureName)
        {
            return FindButton(Structures);

            Button FindButton(IEnumerable<IStructure> structures)
            {
                if (structures == null) return null;
                foreach (IStructure structure in structures)
                {
                    // A structure whose name matches but is not a Button is passed over, and its
                    // children are still searched.
                    if (structure.Name == featureName && structure is Button button) return button;
                    Button child = FindButton(structure.Structures);
                    if (child != null) return child;
                }
                return null;
            }
        }
    }
}
