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
                return null;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungssuchen mit Hilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ArrowInStairs ähnelt.
        /// </summary>
        public static string BtnArrowInStairs {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BIMSign ähnelt.
        /// </summary>
        public static string BtnBIMSign {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BulkUpgrade ähnelt.
        /// </summary>
        public static string BtnBulkUpgrade {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CommandLine ähnelt.
        /// </summary>
        public static string BtnCommandLine {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Coordinates ähnelt.
        /// </summary>
        public static string BtnCoordinates {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CopyColumns ähnelt.
        /// </summary>
        public static string BtnCopyColumns {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CopySheets ähnelt.
        /// </summary>
        public static string BtnCopySheets {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DataFromSchedule ähnelt.
        /// </summary>
        public static string BtnDataFromSchedule {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeleteFittings ähnelt.
        /// </summary>
        public static string BtnDeleteFittings {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DimensionTextMover ähnelt.
        /// </summary>
        public static string BtnDimensionTextMover {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doors ähnelt.
        /// </summary>
        public static string BtnDoors {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctAnnotation ähnelt.
        /// </summary>
        public static string BtnDuctAnnotation {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDescription ähnelt.
        /// </summary>
        public static string BtnDuctDescription {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDimension ähnelt.
        /// </summary>
        public static string BtnDuctDimension {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctDirection ähnelt.
        /// </summary>
        public static string BtnDuctDirection {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctInsulation ähnelt.
        /// </summary>
        public static string BtnDuctInsulation {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctRenumber ähnelt.
        /// </summary>
        public static string BtnDuctRenumber {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctSplitter ähnelt.
        /// </summary>
        public static string BtnDuctSplitter {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuctThickness ähnelt.
        /// </summary>
        public static string BtnDuctThickness {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementConnector ähnelt.
        /// </summary>
        public static string BtnElementConnector {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementID ähnelt.
        /// </summary>
        public static string BtnElementID {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementLegend ähnelt.
        /// </summary>
        public static string BtnElementLegend {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ElementLevel ähnelt.
        /// </summary>
        public static string BtnElementLevel {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExportSchedules ähnelt.
        /// </summary>
        public static string BtnExportSchedules {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExtendedFilter ähnelt.
        /// </summary>
        public static string BtnExtendedFilter {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FamilyParameterManager ähnelt.
        /// </summary>
        public static string BtnFamilyParameterManager {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FloorLegend ähnelt.
        /// </summary>
        public static string BtnFloorLegend {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FocusOnItem ähnelt.
        /// </summary>
        public static string BtnFocusOnItem {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GeometryExport ähnelt.
        /// </summary>
        public static string BtnGeometryExport {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Help ähnelt.
        /// </summary>
        public static string BtnHelp {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImportDTM ähnelt.
        /// </summary>
        public static string BtnImportDTM {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ImportSchedules ähnelt.
        /// </summary>
        public static string BtnImportSchedules {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die InsulationArea ähnelt.
        /// </summary>
        public static string BtnInsulationArea {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ItemPlacement ähnelt.
        /// </summary>
        public static string BtnItemPlacement {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die JoinGeometry ähnelt.
        /// </summary>
        public static string BtnJoinGeometry {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leveler ähnelt.
        /// </summary>
        public static string BtnLeveler {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LevelManager ähnelt.
        /// </summary>
        public static string BtnLevelManager {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LineDimension ähnelt.
        /// </summary>
        public static string BtnLineDimension {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LinkChecker ähnelt.
        /// </summary>
        public static string BtnLinkChecker {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Openings ähnelt.
        /// </summary>
        public static string BtnOpenings {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ParameterManager ähnelt.
        /// </summary>
        public static string BtnParameterManager {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProjectCleaner ähnelt.
        /// </summary>
        public static string BtnProjectCleaner {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QuickCropView ähnelt.
        /// </summary>
        public static string BtnQuickCropView {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ReferencesList ähnelt.
        /// </summary>
        public static string BtnReferencesList {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ResetGraphicsOverride ähnelt.
        /// </summary>
        public static string BtnResetGraphicsOverride {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomArea ähnelt.
        /// </summary>
        public static string BtnRoomArea {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomFinishes ähnelt.
        /// </summary>
        public static string BtnRoomFinishes {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomFloors ähnelt.
        /// </summary>
        public static string BtnRoomFloors {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomHeight ähnelt.
        /// </summary>
        public static string BtnRoomHeight {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomsList ähnelt.
        /// </summary>
        public static string BtnRoomsList {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomsRenumber ähnelt.
        /// </summary>
        public static string BtnRoomsRenumber {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoomToFloor ähnelt.
        /// </summary>
        public static string BtnRoomToFloor {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RouteLength ähnelt.
        /// </summary>
        public static string BtnRouteLength {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup ähnelt.
        /// </summary>
        public static string BtnSetup {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ShareFeedback ähnelt.
        /// </summary>
        public static string BtnShareFeedback {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sheets ähnelt.
        /// </summary>
        public static string BtnSheets {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SheetsFormats ähnelt.
        /// </summary>
        public static string BtnSheetsFormats {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SheetsScales ähnelt.
        /// </summary>
        public static string BtnSheetsScales {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StructureDescription ähnelt.
        /// </summary>
        public static string BtnStructureDescription {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TextAlignment ähnelt.
        /// </summary>
        public static string BtnTextAlignment {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TextReplace ähnelt.
        /// </summary>
        public static string BtnTextReplace {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TimeTracker ähnelt.
        /// </summary>
        public static string BtnTimeTracker {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TimeTrackerSetup ähnelt.
        /// </summary>
        public static string BtnTimeTrackerSetup {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TypeLegend ähnelt.
        /// </summary>
        public static string BtnTypeLegend {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UnhideElementsInView ähnelt.
        /// </summary>
        public static string BtnUnhideElementsInView {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Units ähnelt.
        /// </summary>
        public static string BtnUnits {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update ähnelt.
        /// </summary>
        public static string BtnUpdate {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ViewsDuplicate ähnelt.
        /// </summary>
        public static string BtnViewsDuplicate {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WallDimension ähnelt.
        /// </summary>
        public static string BtnWallDimension {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WallLegend ähnelt.
        /// </summary>
        public static string BtnWallLegend {
            get {
                return null;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WhoDidThat ähnelt.
        /// </summary>
        public static string BtnWhoDidThat {
            get {
                return null;
            }
        }
    }
}
