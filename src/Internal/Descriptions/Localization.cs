namespace RevitTools.Internal.Descriptions
{
    using System.Resources;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Globalization;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing.ToolsetLicenseProvider))]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create an instance.
        /// Creating one also runs the static constructor first, so the licence check applies to it
        /// as well.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Localization() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this member from IntelliSense under default editor
        /// settings. It still compiles and can be called.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // NoInlining keeps each accessor as a separate method call, so the JIT never copies
            // its body into a caller. Every accessor in this class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// This member is also hidden from default IntelliSense listings while remaining callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }
        
        /// <summary>
        /// Command texts come in pairs named &lt;Command&gt;Long and &lt;Command&gt;Short. Per the
        /// class summary, the Short member is the command title and the Long member is the tooltip
        /// description. A command that is added needs both members unless it is meant to appear
        /// without a tooltip.
        /// </summary>
        public static string ArrowInStairsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ArrowInStairsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string BIMSignLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string BIMSignShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string BulkUpgradeLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string BulkUpgradeShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CommandLineLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CommandLineShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CoordinatesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CoordinatesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CopyColumnsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string CopyColumnsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DataFromScheduleLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DataFromScheduleShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DeleteFittingsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DeleteFittingsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DoorsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DoorsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctAnnotateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctAnnotateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDescriptionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDescriptionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDirectionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctDirectionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctInsulationLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctInsulationShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctRenumberLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctRenumberShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctSplitterLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string DuctSplitterShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementConnectorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementConnectorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementIDLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementIDShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementLevelLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ElementLevelShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ExportSchedulesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ExportSchedulesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ExtendedFilterLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ExtendedFilterShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FamilyParameterManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FamilyParameterManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FloorLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FloorLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FocusOnItemLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string FocusOnItemShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string GeometryExportLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string GeometryExportShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// HelpLong and HelpShort follow the same pairing as the other commands. The first lookup
        /// of either one runs the static licence check like any other member.
        /// </summary>
        public static string HelpLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string HelpShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ImportDTMLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ImportDTMShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ImportSchedulesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ImportSchedulesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string InsulationAreaOfFittingsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string InsulationAreaOfFittingsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ItemPlacementLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ItemPlacementShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string JoinGeometryLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string JoinGeometryShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// Because the order ignores case, Leveler comes before LevelManager. Comparing "Levele"
        /// with "LevelM", e sorts before m once case is set aside. A case-sensitive ordinal sort
        /// would reverse them, since the code for M (77) is lower than the code for e (101).
        /// </summary>
        public static string LevelerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LevelerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LevelManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LevelManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LineDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LineDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LinkCheckerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string LinkCheckerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string OpeningsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string OpeningsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ParameterManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ParameterManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ProjectClearLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ProjectClearShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string QuickCropViewLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string QuickCropViewShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ReferenceListLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ReferenceListShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ResetGraphicsOverrideLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ResetGraphicsOverrideShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomAreaLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomAreaShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomFinishesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomFinishesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomFloorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomFloorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomHeightLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomHeightShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// RoomList has only a Short member and no RoomListLong. Code that builds names by
        /// appending Long to a command name will find no matching member for this command.
        /// </summary>
        public static string RoomListShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// RoomRenumber also has only a Short member. Like RoomList, it has no Long counterpart, so
        /// no tooltip description is exposed for it here.
        /// </summary>
        public static string RoomRenumberShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomToFloorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RoomToFloorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RouteLengthLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string RouteLengthShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ScaleMinerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ScaleMinerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// SetupLong and SetupShort are a pair of their own. They are unrelated to
        /// TimeTrackerSetup, which has its own two members further down.
        /// </summary>
        public static string SetupLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string SetupShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ShareFeedbackLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ShareFeedbackShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string SheetCopyLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string SheetCopyShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string SheetFormatsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string SheetFormatsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string StructureDescriptionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string StructureDescriptionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextAlignmentLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextAlignmentShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextMoverLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextMoverShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextReplaceLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TextReplaceShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// Names sharing the TimeTracker prefix interleave under the name ordering. The order is
        /// TimeTrackerLong, TimeTrackerSetupLong, TimeTrackerSetupShort, then TimeTrackerShort,
        /// because "TimeTrackerL" sorts before "TimeTrackerS" and "TimeTrackerSe" sorts before
        /// "TimeTrackerSh". TimeTracker and TimeTrackerSetup are therefore two separate pairs, not
        /// one pair split apart.
        /// </summary>
        public static string TimeTrackerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// This pair belongs to a separate TimeTrackerSetup command and is distinct from the
        /// TimeTracker pair around it.
        /// </summary>
        public static string TimeTrackerSetupLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TimeTrackerSetupShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TimeTrackerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TypeLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string TypeLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UnhideElementsInViewLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UnhideElementsInViewShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UnitsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UnitsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UpdateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string UpdateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ViewDuplicateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string ViewDuplicateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WallDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WallDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WallLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WallLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WhoDidThatLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        public static string WhoDidThatShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        
        /// <summary>
        /// The explicit static constructor means the runtime runs this licence check before the
        /// first access to any static member of the class. That includes every text property below,
        /// so the first lookup of any command title or tooltip triggers it. The runtime runs it
        /// once per application domain, and threads that touch the class meanwhile wait until it
        /// finishes. If it throws, the exception reaches callers wrapped in a
        /// TypeInitializationException. Every later access to the class throws again rather than
        /// retrying, so one failed check disables all of these texts until the domain is unloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Localization() {
            // This runs before licence validation. If it throws, validation never happens and type
            // initialization fails in the same way as a refused licence.
            global::Protection.RuntimeGuard.Initialize();
            // LicenseManager.Validate throws a LicenseException when no valid licence can be
            // granted for the given type, and that aborts type initialization as described above.
            // When a licence is granted, nothing is kept from the call here, so no licence object
            // needs disposing.
            System.ComponentModel.LicenseManager.Validate(typeof(global::Licensing.ToolsetLicenseProvider));
        }
    }
}
