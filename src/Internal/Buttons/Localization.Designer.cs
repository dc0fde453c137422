namespace RevitTools.Internal.Buttons {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder daran etwas zu ändern, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.Internal.Buttons.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungssuchen mit Hilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ArrowInStairs ähnelt.
        /// </summary>
        public static string BtnArrowInStairs {
            get {
                return ResourceManager.GetString("BtnArrowInStairs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BIMSign ähnelt.
        /// </summary>
        public static string BtnBIMSign {
            get {
                return ResourceManager.GetString("BtnBIMSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BulkUpgrade ähnelt.
        /// </summary>
        public static string BtnBulkUpgrade {
            get {
                return ResourceManager.GetString("BtnBulkUpgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CommandLine ähnelt.
        /// </summary>
        public static string BtnCommandLine {
            get {
                return ResourceManager.GetString("BtnCommandLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Coordinates ähnelt.
        /// </summary>
        public static string BtnCoordinates {
            get {
                return ResourceManager.GetString("BtnCoordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CopyColumns ähnelt.
        /// </summary>
        public static string BtnCopyColumns {
            get {
                return ResourceManager.GetString("BtnCopyColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CopySheets ähnelt.
        /// </summary>
        public static string BtnCopySheets {
            get {
                return ResourceManager.GetString("BtnCopySheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DataFromSchedule ähnelt.
        /// </summary>
        public static string BtnDataFromSchedule {
            get {
                return ResourceManager.GetString("BtnDataFromSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeleteFittings ähnelt.
        /// </summary>
        public static string BtnDeleteFittings {
            get {
                return ResourceManager.GetString("BtnDeleteFittings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DimensionTextMover ähnelt.
        /// </summary>
        public static string BtnDimensionTextMover {
            get {
                return ResourceManager.GetString("BtnDimensionTextMover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doors ähnelt.
        /// </summary>
        public static string BtnDoors {
            get {
                return ResourceManager.GetString("BtnDoors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctAnnotation ähnelt.
        /// </summary>
        public static string BtnDuctAnnotation {
            get {
                return ResourceManager.GetString("BtnDuctAnnotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDescription ähnelt.
        /// </summary>
        public static string BtnDuctDescription {
            get {
                return ResourceManager.GetString("BtnDuctDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDimension ähnelt.
        /// </summary>
        public static string BtnDuctDimension {
            get {
                return ResourceManager.GetString("BtnDuctDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDirection ähnelt.
        /// </summary>
        public static string BtnDuctDirection {
            get {
                return ResourceManager.GetString("BtnDuctDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctInsulation ähnelt.
        /// </summary>
        public static string BtnDuctInsulation {
            get {
                return ResourceManager.GetString("BtnDuctInsulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctRenumber ähnelt.
        /// </summary>
        public static string BtnDuctRenumber {
            get {
                return ResourceManager.GetString("BtnDuctRenumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctSplitter ähnelt.
        /// </summary>
        public static string BtnDuctSplitter {
            get {
                return ResourceManager.GetString("BtnDuctSplitter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctThickness ähnelt.
        /// </summary>
        public static string BtnDuctThickness {
            get {
                return ResourceManager.GetString("BtnDuctThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementConnector ähnelt.
        /// </summary>
        public static string BtnElementConnector {
            get {
                return ResourceManager.GetString("BtnElementConnector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementID ähnelt.
        /// </summary>
        public static string BtnElementID {
            get {
                return ResourceManager.GetString("BtnElementID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementLegend ähnelt.
        /// </summary>
        public static string BtnElementLegend {
            get {
                return ResourceManager.GetString("BtnElementLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementLevel ähnelt.
        /// </summary>
        public static string BtnElementLevel {
            get {
                return ResourceManager.GetString("BtnElementLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExportSchedules ähnelt.
        /// </summary>
        public static string BtnExportSchedules {
            get {
                return ResourceManager.GetString("BtnExportSchedules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtendedFilter ähnelt.
        /// </summary>
        public static string BtnExtendedFilter {
            get {
                return ResourceManager.GetString("BtnExtendedFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FamilyParameterManager ähnelt.
        /// </summary>
        public static string BtnFamilyParameterManager {
            get {
                return ResourceManager.GetString("BtnFamilyParameterManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FloorLegend ähnelt.
        /// </summary>
        public static string BtnFloorLegend {
            get {
                return ResourceManager.GetString("BtnFloorLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FocusOnItem ähnelt.
        /// </summary>
        public static string BtnFocusOnItem {
            get {
                return ResourceManager.GetString("BtnFocusOnItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GeometryExport ähnelt.
        /// </summary>
        public static string BtnGeometryExport {
            get {
                return ResourceManager.GetString("BtnGeometryExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Help ähnelt.
        /// </summary>
        public static string BtnHelp {
            get {
                return ResourceManager.GetString("BtnHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImportDTM ähnelt.
        /// </summary>
        public static string BtnImportDTM {
            get {
                return ResourceManager.GetString("BtnImportDTM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImportSchedules ähnelt.
        /// </summary>
        public static string BtnImportSchedules {
            get {
                return ResourceManager.GetString("BtnImportSchedules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die InsulationArea ähnelt.
        /// </summary>
        public static string BtnInsulationArea {
            get {
                return ResourceManager.GetString("BtnInsulationArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ItemPlacement ähnelt.
        /// </summary>
        public static string BtnItemPlacement {
            get {
                return ResourceManager.GetString("BtnItemPlacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die JoinGeometry ähnelt.
        /// </summary>
        public static string BtnJoinGeometry {
            get {
                return ResourceManager.GetString("BtnJoinGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leveler ähnelt.
        /// </summary>
        public static string BtnLeveler {
            get {
                return ResourceManager.GetString("BtnLeveler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LevelManager ähnelt.
        /// </summary>
        public static string BtnLevelManager {
            get {
                return ResourceManager.GetString("BtnLevelManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LineDimension ähnelt.
        /// </summary>
        public static string BtnLineDimension {
            get {
                return ResourceManager.GetString("BtnLineDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LinkChecker ähnelt.
        /// </summary>
        public static string BtnLinkChecker {
            get {
                return ResourceManager.GetString("BtnLinkChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Openings ähnelt.
        /// </summary>
        public static string BtnOpenings {
            get {
                return ResourceManager.GetString("BtnOpenings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ParameterManager ähnelt.
        /// </summary>
        public static string BtnParameterManager {
            get {
                return ResourceManager.GetString("BtnParameterManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProjectCleaner ähnelt.
        /// </summary>
        public static string BtnProjectCleaner {
            get {
                return ResourceManager.GetString("BtnProjectCleaner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QuickCropView ähnelt.
        /// </summary>
        public static string BtnQuickCropView {
            get {
                return ResourceManager.GetString("BtnQuickCropView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ReferencesList ähnelt.
        /// </summary>
        public static string BtnReferencesList {
            get {
                return ResourceManager.GetString("BtnReferencesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ResetGraphicsOverride ähnelt.
        /// </summary>
        public static string BtnResetGraphicsOverride {
            get {
                return ResourceManager.GetString("BtnResetGraphicsOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomArea ähnelt.
        /// </summary>
        public static string BtnRoomArea {
            get {
                return ResourceManager.GetString("BtnRoomArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomFinishes ähnelt.
        /// </summary>
        public static string BtnRoomFinishes {
            get {
                return ResourceManager.GetString("BtnRoomFinishes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomFloors ähnelt.
        /// </summary>
        public static string BtnRoomFloors {
            get {
                return ResourceManager.GetString("BtnRoomFloors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomHeight ähnelt.
        /// </summary>
        public static string BtnRoomHeight {
            get {
                return ResourceManager.GetString("BtnRoomHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomsList ähnelt.
        /// </summary>
        public static string BtnRoomsList {
            get {
                return ResourceManager.GetString("BtnRoomsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomsRenumber ähnelt.
        /// </summary>
        public static string BtnRoomsRenumber {
            get {
                return ResourceManager.GetString("BtnRoomsRenumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomToFloor ähnelt.
        /// </summary>
        public static string BtnRoomToFloor {
            get {
                return ResourceManager.GetString("BtnRoomToFloor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RouteLength ähnelt.
        /// </summary>
        public static string BtnRouteLength {
            get {
                return ResourceManager.GetString("BtnRouteLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup ähnelt.
        /// </summary>
        public static string BtnSetup {
            get {
                return ResourceManager.GetString("BtnSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ShareFeedback ähnelt.
        /// </summary>
        public static string BtnShareFeedback {
            get {
                return ResourceManager.GetString("BtnShareFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sheets ähnelt.
        /// </summary>
        public static string BtnSheets {
            get {
                return ResourceManager.GetString("BtnSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SheetsFormats ähnelt.
        /// </summary>
        public static string BtnSheetsFormats {
            get {
                return ResourceManager.GetString("BtnSheetsFormats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SheetsScales ähnelt.
        /// </summary>
        public static string BtnSheetsScales {
            get {
                return ResourceManager.GetString("BtnSheetsScales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StructureDescription ähnelt.
        /// </summary>
        public static string BtnStructureDescription {
            get {
                return ResourceManager.GetString("BtnStructureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TextAlignment ähnelt.
        /// </summary>
        public static string BtnTextAlignment {
            get {
                return ResourceManager.GetString("BtnTextAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TextReplace ähnelt.
        /// </summary>
        public static string BtnTextReplace {
            get {
                return ResourceManager.GetString("BtnTextReplace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TimeTracker ähnelt.
        /// </summary>
        public static string BtnTimeTracker {
            get {
                return ResourceManager.GetString("BtnTimeTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TimeTrackerSetup ähnelt.
        /// </summary>
        public static string BtnTimeTrackerSetup {
            get {
                return ResourceManager.GetString("BtnTimeTrackerSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypeLegend ähnelt.
        /// </summary>
        public static string BtnTypeLegend {
            get {
                return ResourceManager.GetString("BtnTypeLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UnhideElementsInView ähnelt.
        /// </summary>
        public static string BtnUnhideElementsInView {
            get {
                return ResourceManager.GetString("BtnUnhideElementsInView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Units ähnelt.
        /// </summary>
        public static string BtnUnits {
            get {
                return ResourceManager.GetString("BtnUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update ähnelt.
        /// </summary>
        public static string BtnUpdate {
            get {
                return ResourceManager.GetString("BtnUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ViewsDuplicate ähnelt.
        /// </summary>
        public static string BtnViewsDuplicate {
            get {
                return ResourceManager.GetString("BtnViewsDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WallDimension ähnelt.
        /// </summary>
        public static string BtnWallDimension {
            get {
                return ResourceManager.GetString("BtnWallDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WallLegend ähnelt.
        /// </summary>
        public static string BtnWallLegend {
            get {
                return ResourceManager.GetString("BtnWallLegend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WhoDidThat ähnelt.
        /// </summary>
        public static string BtnWhoDidThat {
            get {
                return ResourceManager.GetString("BtnWhoDidThat", resourceCulture);
            }
        }
    }
}
