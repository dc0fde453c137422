namespace RevitTools.PanelManage.ParameterManager {
	using System;
	using System.CodeDom.Compiler;
	using System.Diagnostics;

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[DebuggerNonUserCode()]
	public class Localization {

		// The ResourceManager instance for this class.
		private static global::System.Resources.ResourceManager resourceMan;

		// The culture to use for resource lookups.
		private static System.Globalization.CultureInfo resourceCulture;

		internal Localization() {
		}

		// Returns the cached ResourceManager instance used by this class.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					resourceMan = new global::System.Resources.ResourceManager("RevitTools.PanelManage.ParameterManager.Localization", typeof(Localization).Assembly);
				}
				return resourceMan;
			}
		}

		// Overrides the current thread's CurrentUICulture property for all
		// resource lookups using this strongly typed resource class.
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		public static string AddParametersFormTitle {
			get {
				return ResourceManager.GetString("AddParametersFormTitle", resourceCulture);
			}
		}

		public static string BindingOptionColumnHeader {
			get {
				return ResourceManager.GetString("BindingOptionColumnHeader", resourceCulture);
			}
		}

		public static string BtnAddParameters {
			get {
				return ResourceManager.GetString("BtnAddParameters", resourceCulture);
			}
		}

		public static string BtnAddParameterToolTip {
			get {
				return ResourceManager.GetString("BtnAddParameterToolTip", resourceCulture);
			}
		}

		public static string BtnCheckAll {
			get {
				return ResourceManager.GetString("BtnCheckAll", resourceCulture);
			}
		}

		public static string BtnClearUnusedParametersToolTip {
			get {
				return ResourceManager.GetString("BtnClearUnusedParametersToolTip", resourceCulture);
			}
		}

		public static string BtnClose {
			get {
				return ResourceManager.GetString("BtnClose", resourceCulture);
			}
		}

		public static string BtnConfirm {
			get {
				return ResourceManager.GetString("BtnConfirm", resourceCulture);
			}
		}

		public static string BtnRemoveParameterToolTip {
			get {
				return ResourceManager.GetString("BtnRemoveParameterToolTip", resourceCulture);
			}
		}

		public static string BtnSearch {
			get {
				return ResourceManager.GetString("BtnSearch", resourceCulture);
			}
		}

		public static string BtnUncheckAll {
			get {
				return ResourceManager.GetString("BtnUncheckAll", resourceCulture);
			}
		}

		public static string CbAllowVaryBetweenGroups {
			get {
				return ResourceManager.GetString("CbAllowVaryBetweenGroups", resourceCulture);
			}
		}

		public static string CbFilterAll {
			get {
				return ResourceManager.GetString("CbFilterAll", resourceCulture);
			}
		}

		public static string CbFilterBeginWith {
			get {
				return ResourceManager.GetString("CbFilterBeginWith", resourceCulture);
			}
		}

		public static string CbFilterContains {
			get {
				return ResourceManager.GetString("CbFilterContains", resourceCulture);
			}
		}

		public static string CbFilterEndWith {
			get {
				return ResourceManager.GetString("CbFilterEndWith", resourceCulture);
			}
		}

		public static string CbFilterEqual {
			get {
				return ResourceManager.GetString("CbFilterEqual", resourceCulture);
			}
		}

		public static string CbFilterNotContains {
			get {
				return ResourceManager.GetString("CbFilterNotContains", resourceCulture);
			}
		}

		public static string DeleteEmptyDefinitionMessage {
			get {
				return ResourceManager.GetString("DeleteEmptyDefinitionMessage", resourceCulture);
			}
		}
		public static string ErrorDialogTitle {
			get {
				return ResourceManager.GetString("ErrorDialogTitle", resourceCulture);
			}
		}
		public static string FamilyDocumentNotAllowed {
			get {
				return ResourceManager.GetString("FamilyDocumentNotAllowed", resourceCulture);
			}
		}

		public static string FamilyTypeLabel {
			get {
				return ResourceManager.GetString("FamilyTypeLabel", resourceCulture);
			}
		}

		public static string FileDialogFormTitle {
			get {
				return ResourceManager.GetString("FileDialogFormTitle", resourceCulture);
			}
		}

		public static string GbCategoriesHeader {
			get {
				return ResourceManager.GetString("GbCategoriesHeader", resourceCulture);
			}
		}

		public static string GbParameterDataHeader {
			get {
				return ResourceManager.GetString("GbParameterDataHeader", resourceCulture);
			}
		}

		public static string GbSharedParametersHeader {
			get {
				return ResourceManager.GetString("GbSharedParametersHeader", resourceCulture);
			}
		}

		public static string GettingBindingMapError {
			get {
				return ResourceManager.GetString("GettingBindingMapError", resourceCulture);
			}
		}

		public static string Instance {
			get {
				return ResourceManager.GetString("Instance", resourceCulture);
			}
		}

		public static string NameColumnHeader {
			get {
				return ResourceManager.GetString("NameColumnHeader", resourceCulture);
			}
		}

		public static string NoCategorySelected {
			get {
				return ResourceManager.GetString("NoCategorySelected", resourceCulture);
			}
		}

		public static string ParameterGroupColumnHeader {
			get {
				return ResourceManager.GetString("ParameterGroupColumnHeader", resourceCulture);
			}
		}

		public static string ParameterKindColumnHeader {
			get {
				return ResourceManager.GetString("ParameterKindColumnHeader", resourceCulture);
			}
		}

		public static string ParameterTypeColumnHeader {
			get {
				return ResourceManager.GetString("ParameterTypeColumnHeader", resourceCulture);
			}
		}

		public static string PbRetrievingDefinitionsContent {
			get {
				return ResourceManager.GetString("PbRetrievingDefinitionsContent", resourceCulture);
			}
		}

		public static string ProjectParameter {
			get {
				return ResourceManager.GetString("ProjectParameter", resourceCulture);
			}
		}

		public static string RbByDataTypeContent {
			get {
				return ResourceManager.GetString("RbByDataTypeContent", resourceCulture);
			}
		}

		public static string RbByGroupAssociationContent {
			get {
				return ResourceManager.GetString("RbByGroupAssociationContent", resourceCulture);
			}
		}

		public static string RbInstanceContent {
			get {
				return ResourceManager.GetString("RbInstanceContent", resourceCulture);
			}
		}

		public static string RbTypeContent {
			get {
				return ResourceManager.GetString("RbTypeContent", resourceCulture);
			}
		}

		public static string RemoveParameterQuestionDialogContent {
			get {
				return ResourceManager.GetString("RemoveParameterQuestionDialogContent", resourceCulture);
			}
		}

		public static string RibbonParameterManager {
			get {
				return ResourceManager.GetString("RibbonParameterManager", resourceCulture);
			}
		}

		public static string SharedParameter {
			get {
				return ResourceManager.GetString("SharedParameter", resourceCulture);
			}
		}
		public static string TbAddSharedParametersAsText {
			get {
				return ResourceManager.GetString("TbAddSharedParametersAsText", resourceCulture);
			}
		}

		public static string TbBuiltInParameterGroupText {
			get {
				return ResourceManager.GetString("TbBuiltInParameterGroupText", resourceCulture);
			}
		}

		public static string TbFilterText {
			get {
				return ResourceManager.GetString("TbFilterText", resourceCulture);
			}
		}
		public static string TbSharedParametersFileText {
			get {
				return ResourceManager.GetString("TbSharedParametersFileText", resourceCulture);
			}
		}

		public static string ToolTitle {
			get {
				return ResourceManager.GetString("ToolTitle", resourceCulture);
			}
		}

		public static string Type {
			get {
				return ResourceManager.GetString("Type", resourceCulture);
			}
		}

		public static string UnusedDefinitionsNotFound {
			get {
				return ResourceManager.GetString("UnusedDefinitionsNotFound", resourceCulture);
			}
		}
	}
}
