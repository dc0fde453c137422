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
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RevitTools.PanelOnline.FamilyDownloader.Localization", typeof(Localization).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        public static string ButtonBackTitle {
            get {
                return ResourceManager.GetString("ButtonBackTitle", resourceCulture);
            }
        }
        
        public static string ButtonCancelTitle {
            get {
                return ResourceManager.GetString("ButtonCancelTitle", resourceCulture);
            }
        }
        
        public static string ButtonCloseTitle {
            get {
                return ResourceManager.GetString("ButtonCloseTitle", resourceCulture);
            }
        }
        
        public static string ButtonDeleteTitle {
            get {
                return ResourceManager.GetString("ButtonDeleteTitle", resourceCulture);
            }
        }
        
        public static string ButtonForwardTitle {
            get {
                return ResourceManager.GetString("ButtonForwardTitle", resourceCulture);
            }
        }
        
        public static string ButtonGetFamiliesTitle {
            get {
                return ResourceManager.GetString("ButtonGetFamiliesTitle", resourceCulture);
            }
        }
        
        public static string ButtonHomeTitle {
            get {
                return ResourceManager.GetString("ButtonHomeTitle", resourceCulture);
            }
        }
        
        public static string ButtonInsertTitle {
            get {
                return ResourceManager.GetString("ButtonInsertTitle", resourceCulture);
            }
        }
        
        public static string ButtonSelectFolderTitle {
            get {
                return ResourceManager.GetString("ButtonSelectFolderTitle", resourceCulture);
            }
        }
        
        public static string ButtonStornoTitle {
            get {
                return ResourceManager.GetString("ButtonStornoTitle", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnAttachment {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnAttachment", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnDescription {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnDescription", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnDynamic {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnDynamic", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnKeywords {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnKeywords", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnManufacturer {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnManufacturer", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnName {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnName", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnPreview {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnPreview", resourceCulture);
            }
        }
        
        public static string DatagridFamiliesColumnUploader {
            get {
                return ResourceManager.GetString("DatagridFamiliesColumnUploader", resourceCulture);
            }
        }
        
        public static string DatagridSymbolsColumnCategory {
            get {
                return ResourceManager.GetString("DatagridSymbolsColumnCategory", resourceCulture);
            }
        }
        
        public static string DatagridSymbolsColumnName {
            get {
                return ResourceManager.GetString("DatagridSymbolsColumnName", resourceCulture);
            }
        }
        
        public static string DownloadFormTitle {
            get {
                return ResourceManager.GetString("DownloadFormTitle", resourceCulture);
            }
        }
        
        public static string DownloadSubjectText {
            get {
                return ResourceManager.GetString("DownloadSubjectText", resourceCulture);
            }
        }
        
        public static string Error_NoFilterOperatorSelected {
            get {
                return ResourceManager.GetString("Error_NoFilterOperatorSelected", resourceCulture);
            }
        }
        
        public static string Error_NoFilterParameterSelected {
            get {
                return ResourceManager.GetString("Error_NoFilterParameterSelected", resourceCulture);
            }
        }
        
        public static string Error_NoGroupByParameterSelected {
            get {
                return ResourceManager.GetString("Error_NoGroupByParameterSelected", resourceCulture);
            }
        }
        
        public static string ErrorAddingSymbol {
            get {
                return ResourceManager.GetString("ErrorAddingSymbol", resourceCulture);
            }
        }
        
        public static string ErrorBadViewForPlacement {
            get {
                return ResourceManager.GetString("ErrorBadViewForPlacement", resourceCulture);
            }
        }
        
        public static string ErrorCreatingFolders {
            get {
                return ResourceManager.GetString("ErrorCreatingFolders", resourceCulture);
            }
        }
        
        public static string ErrorDownloadedFamilyAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorDownloadedFamilyAlreadyExists", resourceCulture);
            }
        }
        
        public static string ErrorDownloadingFamily {
            get {
                return ResourceManager.GetString("ErrorDownloadingFamily", resourceCulture);
            }
        }
        
        public static string ErrorFileNotDownloaded {
            get {
                return ResourceManager.GetString("ErrorFileNotDownloaded", resourceCulture);
            }
        }
        
        public static string ErrorFileNotFound {
            get {
                return ResourceManager.GetString("ErrorFileNotFound", resourceCulture);
            }
        }
        
        public static string ErrorImportFamilyFail {
            get {
                return ResourceManager.GetString("ErrorImportFamilyFail", resourceCulture);
            }
        }
        
        public static string ErrorInvalidStorageFolder {
            get {
                return ResourceManager.GetString("ErrorInvalidStorageFolder", resourceCulture);
            }
        }
        
        public static string ErrorLaunchingWebBrowser {
            get {
                return ResourceManager.GetString("ErrorLaunchingWebBrowser", resourceCulture);
            }
        }
        
        public static string ErrorNoCommandForPlacement {
            get {
                return ResourceManager.GetString("ErrorNoCommandForPlacement", resourceCulture);
            }
        }
        
        public static string ErrorNoFamilySymbolSelected {
            get {
                return ResourceManager.GetString("ErrorNoFamilySymbolSelected", resourceCulture);
            }
        }
        
        public static string ErrorNoSymbolLoaded {
            get {
                return ResourceManager.GetString("ErrorNoSymbolLoaded", resourceCulture);
            }
        }
        
        public static string ErrorReadingFamily {
            get {
                return ResourceManager.GetString("ErrorReadingFamily", resourceCulture);
            }
        }
        
        public static string ErrorReadingXml {
            get {
                return ResourceManager.GetString("ErrorReadingXml", resourceCulture);
            }
        }
        
        public static string FormAddSymbolTitle {
            get {
                return ResourceManager.GetString("FormAddSymbolTitle", resourceCulture);
            }
        }
        
        public static string GroupBoxCategoriesText {
            get {
                return ResourceManager.GetString("GroupBoxCategoriesText", resourceCulture);
            }
        }
        
        public static string GroupBoxFamiliesText {
            get {
                return ResourceManager.GetString("GroupBoxFamiliesText", resourceCulture);
            }
        }
        
        public static string GroupBoxSymbolsText {
            get {
                return ResourceManager.GetString("GroupBoxSymbolsText", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonCloseWindowContent {
            get {
                return ResourceManager.GetString("HelpBaloonButtonCloseWindowContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonCloseWindowTitle {
            get {
                return ResourceManager.GetString("HelpBaloonButtonCloseWindowTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonDeleteFamilyContent {
            get {
                return ResourceManager.GetString("HelpBaloonButtonDeleteFamilyContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonDeleteFamilyTitle {
            get {
                return ResourceManager.GetString("HelpBaloonButtonDeleteFamilyTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonGetFamiliesContent {
            get {
                return ResourceManager.GetString("HelpBaloonButtonGetFamiliesContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonGetFamiliesTitle {
            get {
                return ResourceManager.GetString("HelpBaloonButtonGetFamiliesTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonInsertFamilyContent {
            get {
                return ResourceManager.GetString("HelpBaloonButtonInsertFamilyContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonButtonInsertFamilyTitle {
            get {
                return ResourceManager.GetString("HelpBaloonButtonInsertFamilyTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonCategoryTreeViewContent {
            get {
                return ResourceManager.GetString("HelpBaloonCategoryTreeViewContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonCategoryTreeViewTitle {
            get {
                return ResourceManager.GetString("HelpBaloonCategoryTreeViewTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonCbxOnlySelectedCategoryContent {
            get {
                return ResourceManager.GetString("HelpBaloonCbxOnlySelectedCategoryContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonCbxOnlySelectedCategoryTitle {
            get {
                return ResourceManager.GetString("HelpBaloonCbxOnlySelectedCategoryTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonDataGridFamiliesTitle {
            get {
                return ResourceManager.GetString("HelpBaloonDataGridFamiliesTitle", resourceCulture);
            }
        }
        
        public static string HelpBaloonHelpBaloonDataGridFamiliesContent {
            get {
                return ResourceManager.GetString("HelpBaloonHelpBaloonDataGridFamiliesContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonSearchTextBoxContent {
            get {
                return ResourceManager.GetString("HelpBaloonSearchTextBoxContent", resourceCulture);
            }
        }
        
        public static string HelpBaloonSearchTextBoxTitle {
            get {
                return ResourceManager.GetString("HelpBaloonSearchTextBoxTitle", resourceCulture);
            }
        }
        
        public static string HelpUrl {
            get {
                return ResourceManager.GetString("HelpUrl", resourceCulture);
            }
        }
        
        public static string CheckBoxOnlyCurrentCategoryText {
            get {
                return ResourceManager.GetString("CheckBoxOnlyCurrentCategoryText", resourceCulture);
            }
        }
        
        public static string LabelCategory {
            get {
                return ResourceManager.GetString("LabelCategory", resourceCulture);
            }
        }
        
        public static string LabelCurrentPathText {
            get {
                return ResourceManager.GetString("LabelCurrentPathText", resourceCulture);
            }
        }
        
        public static string LabelFamilyName {
            get {
                return ResourceManager.GetString("LabelFamilyName", resourceCulture);
            }
        }
        
        public static string LabelNewPathText {
            get {
                return ResourceManager.GetString("LabelNewPathText", resourceCulture);
            }
        }
        
        public static string LabelSearchText {
            get {
                return ResourceManager.GetString("LabelSearchText", resourceCulture);
            }
        }
        
        public static string LabelSymbol {
            get {
                return ResourceManager.GetString("LabelSymbol", resourceCulture);
            }
        }
        
        public static string LabelSymbolsCount {
            get {
                return ResourceManager.GetString("LabelSymbolsCount", resourceCulture);
            }
        }
        
        public static string Manufacturers {
            get {
                return ResourceManager.GetString("Manufacturers", resourceCulture);
            }
        }
        
        public static string MenuItemSettingsTitle {
            get {
                return ResourceManager.GetString("MenuItemSettingsTitle", resourceCulture);
            }
        }
        
        public static string ProjectTitle {
            get {
                return ResourceManager.GetString("ProjectTitle", resourceCulture);
            }
        }
        
        public static string PushButtonTitle {
            get {
                return ResourceManager.GetString("PushButtonTitle", resourceCulture);
            }
        }
        
        public static string RecentlyDownloaded {
            get {
                return ResourceManager.GetString("RecentlyDownloaded", resourceCulture);
            }
        }
        
        public static string RibbonButtonLegendToolTip {
            get {
                return ResourceManager.GetString("RibbonButtonLegendToolTip", resourceCulture);
            }
        }
        
        public static string RibbonPanelTitle {
            get {
                return ResourceManager.GetString("RibbonPanelTitle", resourceCulture);
            }
        }
        
        public static string SettingFormHelpText {
            get {
                return ResourceManager.GetString("SettingFormHelpText", resourceCulture);
            }
        }
        
        public static string SettingFormTitle {
            get {
                return ResourceManager.GetString("SettingFormTitle", resourceCulture);
            }
        }
        
        public static string StatusTextAddToProject {
            get {
                return ResourceManager.GetString("StatusTextAddToProject", resourceCulture);
            }
        }
        
        public static string StatusTextCreating {
            get {
                return ResourceManager.GetString("StatusTextCreating", resourceCulture);
            }
        }
        
        public static string StatusTextDownloadingAttachment {
            get {
                return ResourceManager.GetString("StatusTextDownloadingAttachment", resourceCulture);
            }
        }
        
        public static string StatusTextDownloadingLibrary {
            get {
                return ResourceManager.GetString("StatusTextDownloadingLibrary", resourceCulture);
            }
        }
        
        public static string StatusTextDownloadingPreview {
            get {
                return ResourceManager.GetString("StatusTextDownloadingPreview", resourceCulture);
            }
        }
        
        public static string StatusTextLoading {
            get {
                return ResourceManager.GetString("StatusTextLoading", resourceCulture);
            }
        }
        
        public static string TooltipNavigateBack {
            get {
                return ResourceManager.GetString("TooltipNavigateBack", resourceCulture);
            }
        }
        
        public static string TooltipNavigateForward {
            get {
                return ResourceManager.GetString("TooltipNavigateForward", resourceCulture);
            }
        }
        
        public static string TooltipNavigateHome {
            get {
                return ResourceManager.GetString("TooltipNavigateHome", resourceCulture);
            }
        }
        
        public static string WebBrowserCadForumTitle {
            get {
                return ResourceManager.GetString("WebBrowserCadForumTitle", resourceCulture);
            }
        }
        
        public static string DatagridSymbolsColumnIsSelected {
            get {
                return ResourceManager.GetString("DatagridSymbolsColumnIsSelected", resourceCulture);
            }
        }
        
        public static string ButtonDeselectAllTitle {
            get {
                return ResourceManager.GetString("ButtonDeselectAllTitle", resourceCulture);
            }
        }
        
        public static string ButtonSelectAllTitle {
            get {
                return ResourceManager.GetString("ButtonSelectAllTitle", resourceCulture);
            }
        }
        
        public static string FamilyDownloader {
            get {
                return ResourceManager.GetString("FamilyDownloader", resourceCulture);
            }
        }
        
        public static string FamilyDownloaderDescription {
            get {
                return ResourceManager.GetString("FamilyDownloaderDescription", resourceCulture);
            }
        }
        
        public static string ToolTitle {
            get {
                return ResourceManager.GetString("ToolTitle", resourceCulture);
            }
        }
    }
}
