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
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.Internal.Descriptions.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// This member is also hidden from default IntelliSense listings while remaining callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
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
                return ResourceManager.GetString("ArrowInStairsLong", resourceCulture);
            }
        }
        
        public static string ArrowInStairsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ArrowInStairsShort", resourceCulture);
            }
        }
        
        public static string BIMSignLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BIMSignLong", resourceCulture);
            }
        }
        
        public static string BIMSignShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BIMSignShort", resourceCulture);
            }
        }
        
        public static string BulkUpgradeLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BulkUpgradeLong", resourceCulture);
            }
        }
        
        public static string BulkUpgradeShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BulkUpgradeShort", resourceCulture);
            }
        }
        
        public static string CommandLineLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CommandLineLong", resourceCulture);
            }
        }
        
        public static string CommandLineShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CommandLineShort", resourceCulture);
            }
        }
        
        public static string CoordinatesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CoordinatesLong", resourceCulture);
            }
        }
        
        public static string CoordinatesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CoordinatesShort", resourceCulture);
            }
        }
        
        public static string CopyColumnsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CopyColumnsLong", resourceCulture);
            }
        }
        
        public static string CopyColumnsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("CopyColumnsShort", resourceCulture);
            }
        }
        
        public static string DataFromScheduleLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DataFromScheduleLong", resourceCulture);
            }
        }
        
        public static string DataFromScheduleShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DataFromScheduleShort", resourceCulture);
            }
        }
        
        public static string DeleteFittingsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DeleteFittingsLong", resourceCulture);
            }
        }
        
        public static string DeleteFittingsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DeleteFittingsShort", resourceCulture);
            }
        }
        
        public static string DoorsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DoorsLong", resourceCulture);
            }
        }
        
        public static string DoorsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DoorsShort", resourceCulture);
            }
        }
        
        public static string DuctAnnotateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctAnnotateLong", resourceCulture);
            }
        }
        
        public static string DuctAnnotateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctAnnotateShort", resourceCulture);
            }
        }
        
        public static string DuctDescriptionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDescriptionLong", resourceCulture);
            }
        }
        
        public static string DuctDescriptionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDescriptionShort", resourceCulture);
            }
        }
        
        public static string DuctDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDimensionLong", resourceCulture);
            }
        }
        
        public static string DuctDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDimensionShort", resourceCulture);
            }
        }
        
        public static string DuctDirectionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDirectionLong", resourceCulture);
            }
        }
        
        public static string DuctDirectionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctDirectionShort", resourceCulture);
            }
        }
        
        public static string DuctInsulationLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctInsulationLong", resourceCulture);
            }
        }
        
        public static string DuctInsulationShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctInsulationShort", resourceCulture);
            }
        }
        
        public static string DuctRenumberLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctRenumberLong", resourceCulture);
            }
        }
        
        public static string DuctRenumberShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctRenumberShort", resourceCulture);
            }
        }
        
        public static string DuctSplitterLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctSplitterLong", resourceCulture);
            }
        }
        
        public static string DuctSplitterShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DuctSplitterShort", resourceCulture);
            }
        }
        
        public static string ElementConnectorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementConnectorLong", resourceCulture);
            }
        }
        
        public static string ElementConnectorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementConnectorShort", resourceCulture);
            }
        }
        
        public static string ElementIDLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementIDLong", resourceCulture);
            }
        }
        
        public static string ElementIDShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementIDShort", resourceCulture);
            }
        }
        
        public static string ElementLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementLegendLong", resourceCulture);
            }
        }
        
        public static string ElementLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementLegendShort", resourceCulture);
            }
        }
        
        public static string ElementLevelLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementLevelLong", resourceCulture);
            }
        }
        
        public static string ElementLevelShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ElementLevelShort", resourceCulture);
            }
        }
        
        public static string ExportSchedulesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ExportSchedulesLong", resourceCulture);
            }
        }
        
        public static string ExportSchedulesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ExportSchedulesShort", resourceCulture);
            }
        }
        
        public static string ExtendedFilterLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ExtendedFilterLong", resourceCulture);
            }
        }
        
        public static string ExtendedFilterShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ExtendedFilterShort", resourceCulture);
            }
        }
        
        public static string FamilyParameterManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FamilyParameterManagerLong", resourceCulture);
            }
        }
        
        public static string FamilyParameterManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FamilyParameterManagerShort", resourceCulture);
            }
        }
        
        public static string FloorLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FloorLegendLong", resourceCulture);
            }
        }
        
        public static string FloorLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FloorLegendShort", resourceCulture);
            }
        }
        
        public static string FocusOnItemLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FocusOnItemLong", resourceCulture);
            }
        }
        
        public static string FocusOnItemShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FocusOnItemShort", resourceCulture);
            }
        }
        
        public static string GeometryExportLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("GeometryExportLong", resourceCulture);
            }
        }
        
        public static string GeometryExportShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("GeometryExportShort", resourceCulture);
            }
        }
        
        /// <summary>
        /// HelpLong and HelpShort follow the same pairing as the other commands. The first lookup
        /// of either one runs the static licence check like any other member.
        /// </summary>
        public static string HelpLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("HelpLong", resourceCulture);
            }
        }
        
        public static string HelpShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("HelpShort", resourceCulture);
            }
        }
        
        public static string ImportDTMLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ImportDTMLong", resourceCulture);
            }
        }
        
        public static string ImportDTMShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ImportDTMShort", resourceCulture);
            }
        }
        
        public static string ImportSchedulesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ImportSchedulesLong", resourceCulture);
            }
        }
        
        public static string ImportSchedulesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ImportSchedulesShort", resourceCulture);
            }
        }
        
        public static string InsulationAreaOfFittingsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("InsulationAreaOfFittingsLong", resourceCulture);
            }
        }
        
        public static string InsulationAreaOfFittingsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("InsulationAreaOfFittingsShort", resourceCulture);
            }
        }
        
        public static string ItemPlacementLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ItemPlacementLong", resourceCulture);
            }
        }
        
        public static string ItemPlacementShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ItemPlacementShort", resourceCulture);
            }
        }
        
        public static string JoinGeometryLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("JoinGeometryLong", resourceCulture);
            }
        }
        
        public static string JoinGeometryShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("JoinGeometryShort", resourceCulture);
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
                return ResourceManager.GetString("LevelerLong", resourceCulture);
            }
        }
        
        public static string LevelerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LevelerShort", resourceCulture);
            }
        }
        
        public static string LevelManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LevelManagerLong", resourceCulture);
            }
        }
        
        public static string LevelManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LevelManagerShort", resourceCulture);
            }
        }
        
        public static string LineDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LineDimensionLong", resourceCulture);
            }
        }
        
        public static string LineDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LineDimensionShort", resourceCulture);
            }
        }
        
        public static string LinkCheckerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckerLong", resourceCulture);
            }
        }
        
        public static string LinkCheckerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LinkCheckerShort", resourceCulture);
            }
        }
        
        public static string OpeningsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("OpeningsLong", resourceCulture);
            }
        }
        
        public static string OpeningsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("OpeningsShort", resourceCulture);
            }
        }
        
        public static string ParameterManagerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ParameterManagerLong", resourceCulture);
            }
        }
        
        public static string ParameterManagerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ParameterManagerShort", resourceCulture);
            }
        }
        
        public static string ProjectClearLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectClearLong", resourceCulture);
            }
        }
        
        public static string ProjectClearShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ProjectClearShort", resourceCulture);
            }
        }
        
        public static string QuickCropViewLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("QuickCropViewLong", resourceCulture);
            }
        }
        
        public static string QuickCropViewShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("QuickCropViewShort", resourceCulture);
            }
        }
        
        public static string ReferenceListLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReferenceListLong", resourceCulture);
            }
        }
        
        public static string ReferenceListShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ReferenceListShort", resourceCulture);
            }
        }
        
        public static string ResetGraphicsOverrideLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ResetGraphicsOverrideLong", resourceCulture);
            }
        }
        
        public static string ResetGraphicsOverrideShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ResetGraphicsOverrideShort", resourceCulture);
            }
        }
        
        public static string RoomAreaLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomAreaLong", resourceCulture);
            }
        }
        
        public static string RoomAreaShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomAreaShort", resourceCulture);
            }
        }
        
        public static string RoomFinishesLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomFinishesLong", resourceCulture);
            }
        }
        
        public static string RoomFinishesShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomFinishesShort", resourceCulture);
            }
        }
        
        public static string RoomFloorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomFloorLong", resourceCulture);
            }
        }
        
        public static string RoomFloorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomFloorShort", resourceCulture);
            }
        }
        
        public static string RoomHeightLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomHeightLong", resourceCulture);
            }
        }
        
        public static string RoomHeightShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomHeightShort", resourceCulture);
            }
        }
        
        /// <summary>
        /// RoomList has only a Short member and no RoomListLong. Code that builds names by
        /// appending Long to a command name will find no matching member for this command.
        /// </summary>
        public static string RoomListShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomListShort", resourceCulture);
            }
        }
        
        /// <summary>
        /// RoomRenumber also has only a Short member. Like RoomList, it has no Long counterpart, so
        /// no tooltip description is exposed for it here.
        /// </summary>
        public static string RoomRenumberShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomRenumberShort", resourceCulture);
            }
        }
        
        public static string RoomToFloorLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomToFloorLong", resourceCulture);
            }
        }
        
        public static string RoomToFloorShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RoomToFloorShort", resourceCulture);
            }
        }
        
        public static string RouteLengthLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RouteLengthLong", resourceCulture);
            }
        }
        
        public static string RouteLengthShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("RouteLengthShort", resourceCulture);
            }
        }
        
        public static string ScaleMinerLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ScaleMinerLong", resourceCulture);
            }
        }
        
        public static string ScaleMinerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ScaleMinerShort", resourceCulture);
            }
        }
        
        /// <summary>
        /// SetupLong and SetupShort are a pair of their own. They are unrelated to
        /// TimeTrackerSetup, which has its own two members further down.
        /// </summary>
        public static string SetupLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SetupLong", resourceCulture);
            }
        }
        
        public static string SetupShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SetupShort", resourceCulture);
            }
        }
        
        public static string ShareFeedbackLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShareFeedbackLong", resourceCulture);
            }
        }
        
        public static string ShareFeedbackShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ShareFeedbackShort", resourceCulture);
            }
        }
        
        public static string SheetCopyLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SheetCopyLong", resourceCulture);
            }
        }
        
        public static string SheetCopyShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SheetCopyShort", resourceCulture);
            }
        }
        
        public static string SheetFormatsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SheetFormatsLong", resourceCulture);
            }
        }
        
        public static string SheetFormatsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SheetFormatsShort", resourceCulture);
            }
        }
        
        public static string StructureDescriptionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("StructureDescriptionLong", resourceCulture);
            }
        }
        
        public static string StructureDescriptionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("StructureDescriptionShort", resourceCulture);
            }
        }
        
        public static string TextAlignmentLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextAlignmentLong", resourceCulture);
            }
        }
        
        public static string TextAlignmentShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextAlignmentShort", resourceCulture);
            }
        }
        
        public static string TextMoverLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextMoverLong", resourceCulture);
            }
        }
        
        public static string TextMoverShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextMoverShort", resourceCulture);
            }
        }
        
        public static string TextReplaceLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextReplaceLong", resourceCulture);
            }
        }
        
        public static string TextReplaceShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TextReplaceShort", resourceCulture);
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
                return ResourceManager.GetString("TimeTrackerLong", resourceCulture);
            }
        }
        
        /// <summary>
        /// This pair belongs to a separate TimeTrackerSetup command and is distinct from the
        /// TimeTracker pair around it.
        /// </summary>
        public static string TimeTrackerSetupLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TimeTrackerSetupLong", resourceCulture);
            }
        }
        
        public static string TimeTrackerSetupShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TimeTrackerSetupShort", resourceCulture);
            }
        }
        
        public static string TimeTrackerShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TimeTrackerShort", resourceCulture);
            }
        }
        
        public static string TypeLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TypeLegendLong", resourceCulture);
            }
        }
        
        public static string TypeLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TypeLegendShort", resourceCulture);
            }
        }
        
        public static string UnhideElementsInViewLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnhideElementsInViewLong", resourceCulture);
            }
        }
        
        public static string UnhideElementsInViewShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnhideElementsInViewShort", resourceCulture);
            }
        }
        
        public static string UnitsLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnitsLong", resourceCulture);
            }
        }
        
        public static string UnitsShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnitsShort", resourceCulture);
            }
        }
        
        public static string UpdateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UpdateLong", resourceCulture);
            }
        }
        
        public static string UpdateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UpdateShort", resourceCulture);
            }
        }
        
        public static string ViewDuplicateLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ViewDuplicateLong", resourceCulture);
            }
        }
        
        public static string ViewDuplicateShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ViewDuplicateShort", resourceCulture);
            }
        }
        
        public static string WallDimensionLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WallDimensionLong", resourceCulture);
            }
        }
        
        public static string WallDimensionShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WallDimensionShort", resourceCulture);
            }
        }
        
        public static string WallLegendLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WallLegendLong", resourceCulture);
            }
        }
        
        public static string WallLegendShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WallLegendShort", resourceCulture);
            }
        }
        
        public static string WhoDidThatLong {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WhoDidThatLong", resourceCulture);
            }
        }
        
        public static string WhoDidThatShort {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WhoDidThatShort", resourceCulture);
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
