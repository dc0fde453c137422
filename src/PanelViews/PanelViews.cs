/*
 * Declares one panel as six static feature descriptions and exposes them to the PanelData base
 * through the Features property. Each FeatureData entry bundles an ID, German button text, tooltip
 * and description, a command type path, a hashtag, an image file name, a license tier and usually
 * a button style. A single shared instance is created eagerly. Create is an empty override, so
 * this class only supplies data and builds no controls itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelViews
{
    /// <summary>
    /// View Tab
    /// </summary>
    public class PanelViews : PanelData
    {
        /// <summary>
        /// Static field initializers run in textual order, so this instance is constructed before
        /// the FeatureData fields below are assigned. The empty constructor makes that harmless
        /// now, but if the constructor ever reads those fields it would see null.
        /// </summary>
        private static readonly PanelViews _Instance = new PanelViews();
        /// <summary>
        /// Hands out the one eagerly built instance. Nothing prevents other code from calling the
        /// public constructor, so further instances can still exist.
        /// </summary>
        public static PanelViews Instance => _Instance;

        /// <summary>
        /// These feature fields are public, static and not readonly. Any code can replace one, and
        /// the next read of Features will pick up the replacement because that list is rebuilt on
        /// every get. The Text values contain a newline, which splits the label over two lines.
        /// </summary>
        public static FeatureData ViewDuplicate = new FeatureData {
                                                                      ID = 49,
                                                                      Name = "ViewDuplicate",
                                                                      Text = "Ansichts\nDuplizierer",
                                                                      ToolTip = "Duplizieren der aktuellen Ansicht",
                                                                      Description =
                                                                          "Dupliziert den Schnitt alle Ansichten, oder <CTRL> für Auswahl und <SHIFT> für aktuellen Schnitt",
                                                                      CommandPath = "RevitTools.PanelViews.ViewDuplicate.Command",
                                                                      HashTag = "#ViewDuplicate",
                                                                      ImageName = "ViewDuplicate.png",
                                                                      RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
                                                                  };

        /// <summary>
        /// CommandPath is a fully qualified type name held as a string. It must match an existing
        /// command type exactly, because the compiler cannot check it.
        /// </summary>
        public static FeatureData QuickCropView = new FeatureData {
                                                                      ID = 52,
                                                                      Name = "QuickCropView",
                                                                      Text = "Schnell\nKlappen",
                                                                      ToolTip = "Schnell zugeschnittene Ansicht erstellen",
                                                                      Description =
                                                                          "Dubliziert die aktuelle Ansicht blendet Elemente in der Ansicht aus, die außerhalb des Schnitts liegen",
                                                                      CommandPath = "RevitTools.PanelViews.QuickCropView.Command",
                                                                      HashTag = "#QuickCropView",
                                                                      ImageName = "QuickCropView.png",
                                                                      RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
                                                                  };

        /// <summary>
        /// IDs are set by hand and do not follow declaration order (49, 52, 51, 50 and so on). A
        /// new feature needs an ID that none of these six already uses.
        /// </summary>
        public static FeatureData UnhideElementsInView = new FeatureData {
            ID = 51,
            Name = "UnhideElementsInView",
            Text = "Alle Elemente\nEinblenden",
            ToolTip = "Ausgeblendete Elemente in der Ansicht temporär für einige Sekunden anzeigen.",
            Description = "Macht ausgeblendete Modellelement durch einen kurzen Blink sichtbar oder sendet einen direkt an die Ansicht (<Strg> oder <Umschalt>)",
            CommandPath = "RevitTools.PanelViews.UnhideElementsInView.Command",
            HashTag = "#UnhideElementsInView",
                                                                          ImageName = "UnhideElementsInView.png",
                                                                          RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
                                                                      };

        /// <summary>
        /// Same pattern as above. Only the ID, the strings and the image name differ; the license
        /// tier and the Stacked style are shared with the neighbouring entries.
        /// </summary>
        public static FeatureData ResetGraphicsOverride = new FeatureData {
                                                                              ID = 50,
                                                                              Name = "ResetGraphicsOverride",
                                                                              Text = "Überschreibungen\nzurücksetzen",
                                                                              ToolTip =
                                                                                  "Sämtliche grafischen Überschreibungen in der Ansicht zurücksetzen",
                                                                              Description =
                                                                                  "Setzt sämtliche grafische Überschreibungen für die aktuelle Ansicht zurück",
                                                                              CommandPath =
                                                                                  "RevitTools.PanelViews.ResetGraphicsOverride.Command",
                                                                              HashTag = "#ResetGraphicsOverride",
                                                                              ImageName =
                                                                                  "ResetGraphicsOverride.png",
                                                                              RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
                                                                          };

        /// <summary>
        /// HashTag here does not repeat Name as the other entries do, so code looking a feature up
        /// by tag must use this exact string.
        /// </summary>
        public static FeatureData FocusOnItem = new FeatureData {
                                                                    ID = 10,
                                                                    Name = "FocusOnItem",
                                                                    Text = "Element\nfokussieren",
                                                                    ToolTip = "Element in Ansicht fokussieren",
                                                                    Description = "Ausgewähltes Element wird farblich hervorgehoben.",
                                                                    CommandPath = "RevitTools.PanelViews.FocusOnItem.Command",
                                                                    HashTag = "#ElementFokussieren",
                                                                    ImageName = "FocusOnItem.png",
                                                                    RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
                                                                };

        /// <summary>
        /// Unlike the other five, this entry sets no Style, so the button keeps whatever default
        /// FeatureData gives that property.
        /// </summary>
        public static FeatureData MeasureIn3D = new FeatureData
                                                    {
                                                        ID = 42,
                                                        Name = "MeasureIn3D",
                                                        Text = "3D\nMessen",
                                                        ToolTip = "3D Messen zwischen Punkt A bis B.",
                                                        Description =
                                                            "Messung von 3D-Positionsinformationen wie XYZ-Koordinaten und Distanz mit etherCAD-Messsystem.",
                                                        CommandPath = "RevitTools.PanelViews.MeasureIn3D.Command",
                                                        HashTag = "#3DMessen",
                                                        RequiredLicenseType = LicenseType.Free,
                                                        ImageName = "MeasureIn3D.png",

                                                    };


        /// <summary>
        /// The base class reads its feature set through this override. The getter builds the list
        /// from the static fields at call time instead of caching it.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                // A new list is returned on each call, so adding to or removing from the result
                // does not change the panel's set. The element order follows the declarations
                // above, and MeasureIn3D comes last.
                return new List<FeatureData>
                           {
                               ViewDuplicate,
                               QuickCropView,
                               UnhideElementsInView,
                               ResetGraphicsOverride,
                               FocusOnItem,
                               MeasureIn3D
                           };
            }
        }



        /// <summary>
        /// The constructor is empty; all setup lives in the static fields.
        /// </summary>
        public PanelViews()
        {
        }

        /// <summary>
        /// This override is empty, so calling it creates nothing. Any building of buttons from
        /// Features has to come from the base class or from callers.
        /// </summary>
        public override void Create(CreationData creationData)
        {
        }
    }
}
