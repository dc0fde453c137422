namespace RevitTools.PanelOnline.FamilyDownloader {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return null;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }

            set {
            }
        }
        
        public static string ApplicationTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonBackTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonCancelTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonCloseTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonDeleteTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonForwardTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonGetFamiliesTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonHomeTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonInsertTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonSelectFolderTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonStornoTitle {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnAttachment {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnDescription {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnDynamic {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnKeywords {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnManufacturer {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnName {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnPreview {
            get {
                return null;
            }
        }
        
        public static string DatagridFamiliesColumnUploader {
            get {
                return null;
            }
        }
        
        public static string DatagridSymbolsColumnCategory {
            get {
                return null;
            }
        }
        
        public static string DatagridSymbolsColumnName {
            get {
                return null;
            }
        }
        
        public static string DownloadFormTitle {
            get {
                return null;
            }
        }
        
        public static string DownloadSubjectText {
            get {
                return null;
            }
        }
        
        public static string Error_NoFilterOperatorSelected {
            get {
                return null;
            }
        }
        
        public static string Error_NoFilterParameterSelected {
            get {
                return null;
            }
        }
        
        public static string Error_NoGroupByParameterSelected {
            get {
                return null;
            }
        }
        
        public static string ErrorAddingSymbol {
            get {
                return null;
            }
        }
        
        public static string ErrorBadViewForPlacement {
            get {
                return null;
            }
        }
        
        public static string ErrorCreatingFolders {
            get {
                return null;
            }
        }
        
        public static string ErrorDownloadedFamilyAlreadyExists {
            get {
                return null;
            }
        }
        
        public static string ErrorDownloadingFamily {
            get {
                return null;
            }
        }
        
        public static string ErrorFileNotDownloaded {
            get {
                return null;
            }
        }
        
        public static string ErrorFileNotFound {
            get {
                return null;
            }
        }
        
        public static string ErrorImportFamilyFail {
            get {
                return null;
            }
        }
        
        public static string ErrorInvalidStorageFolder {
            get {
                return null;
            }
        }
        
        public static string ErrorLaunchingWebBrowser {
            get {
                return null;
            }
        }
        
        public static string ErrorNoCommandForPlacement {
            get {
                return null;
            }
        }
        
        public static string ErrorNoFamilySymbolSelected {
            get {
                return null;
            }
        }
        
        public static string ErrorNoSymbolLoaded {
            get {
                return null;
            }
        }
        
        public static string ErrorReadingFamily {
            get {
                return null;
            }
        }
        
        public static string ErrorReadingXml {
            get {
                return null;
            }
        }
        
        public static string FormAddSymbolTitle {
            get {
                return null;
            }
        }
        
        public static string GroupBoxCategoriesText {
            get {
                return null;
            }
        }
        
        public static string GroupBoxFamiliesText {
            get {
                return null;
            }
        }
        
        public static string GroupBoxSymbolsText {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonCloseWindowContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonCloseWindowTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonDeleteFamilyContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonDeleteFamilyTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonGetFamiliesContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonGetFamiliesTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonInsertFamilyContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonButtonInsertFamilyTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonCategoryTreeViewContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonCategoryTreeViewTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonCbxOnlySelectedCategoryContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonCbxOnlySelectedCategoryTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonDataGridFamiliesTitle {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonHelpBaloonDataGridFamiliesContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonSearchTextBoxContent {
            get {
                return null;
            }
        }
        
        public static string HelpBaloonSearchTextBoxTitle {
            get {
                return null;
            }
        }
        
        public static string HelpUrl {
            get {
                return null;
            }
        }
        
        public static string CheckBoxOnlyCurrentCategoryText {
            get {
                return null;
            }
        }
        
        public static string LabelCategory {
            get {
                return null;
            }
        }
        
        public static string LabelCurrentPathText {
            get {
                return null;
            }
        }
        
        public static string LabelFamilyName {
            get {
                return null;
            }
        }
        
        public static string LabelNewPathText {
            get {
                return null;
            }
        }
        
        public static string LabelSearchText {
            get {
                return null;
            }
        }
        
        public static string LabelSymbol {
            get {
                return null;
            }
        }
        
        public static string LabelSymbolsCount {
            get {
                return null;
            }
        }
        
        public static string Manufacturers {
            get {
                return null;
            }
        }
        
        public static string MenuItemSettingsTitle {
            get {
                return null;
            }
        }
        
        public static string ProjectTitle {
            get {
                return null;
            }
        }
        
        public static string PushButtonTitle {
            get {
                return null;
            }
        }
        
        public static string RecentlyDownloaded {
            get {
                return null;
            }
        }
        
        public static string RibbonButtonLegendToolTip {
            get {
                return null;
            }
        }
        
        public static string RibbonPanelTitle {
            get {
                return null;
            }
        }
        
        public static string SettingFormHelpText {
            get {
                return null;
            }
        }
        
        public static string SettingFormTitle {
            get {
                return null;
            }
        }
        
        public static string StatusTextAddToProject {
            get {
                return null;
            }
        }
        
        public static string StatusTextCreating {
            get {
                return null;
            }
        }
        
        public static string StatusTextDownloadingAttachment {
            get {
                return null;
            }
        }
        
        public static string StatusTextDownloadingLibrary {
            get {
                return null;
            }
        }
        
        public static string StatusTextDownloadingPreview {
            get {
                return null;
            }
        }
        
        public static string StatusTextLoading {
            get {
                return null;
            }
        }
        
        public static string TooltipNavigateBack {
            get {
                return null;
            }
        }
        
        public static string TooltipNavigateForward {
            get {
                return null;
            }
        }
        
        public static string TooltipNavigateHome {
            get {
                return null;
            }
        }
        
        public static string WebBrowserCadForumTitle {
            get {
                return null;
            }
        }
        
        public static string DatagridSymbolsColumnIsSelected {
            get {
                return null;
            }
        }
        
        public static string ButtonDeselectAllTitle {
            get {
                return null;
            }
        }
        
        public static string ButtonSelectAllTitle {
            get {
                return null;
            }
        }
        
        public static string FamilyDownloader {
            get {
                return null;
            }
        }
        
        public static string FamilyDownloaderDescription {
            get {
                return null;
            }
        }
        
        public static string ToolTitle {
            get {
                return null;
            }
        }
    }
}
