using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class Localization
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Localization()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RevitTools.PanelSchedules.Schedules.Export.Localization", typeof(Localization).Assembly);
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AskOverwrite
        {
            get { return ResourceManager.GetString("AskOverwrite", resourceCulture); }
        }

        public static string BtnClose
        {
            get { return ResourceManager.GetString("BtnClose", resourceCulture); }
        }

        public static string BtnCloseUse
        {
            get { return ResourceManager.GetString("BtnCloseUse", resourceCulture); }
        }

        public static string BtnExport
        {
            get { return ResourceManager.GetString("BtnExport", resourceCulture); }
        }

        public static string CbHighlightEditables
        {
            get { return ResourceManager.GetString("CbHighlightEditables", resourceCulture); }
        }

        public static string CbImportExpected
        {
            get { return ResourceManager.GetString("CbImportExpected", resourceCulture); }
        }

        public static string CbToFiles
        {
            get { return ResourceManager.GetString("CbToFiles", resourceCulture); }
        }

        public static string DgName
        {
            get { return ResourceManager.GetString("DgName", resourceCulture); }
        }

        public static string ExportDone
        {
            get { return ResourceManager.GetString("ExportDone", resourceCulture); }
        }

        public static string GbSettings
        {
            get { return ResourceManager.GetString("GbSettings", resourceCulture); }
        }

        public static string InstanceParameter
        {
            get { return ResourceManager.GetString("InstanceParameter", resourceCulture); }
        }

        public static string SelectTargetDirectory
        {
            get { return ResourceManager.GetString("SelectTargetDirectory", resourceCulture); }
        }

        public static string ToolTitle
        {
            get { return ResourceManager.GetString("ToolTitle", resourceCulture); }
        }

        public static string TypeParameter
        {
            get { return ResourceManager.GetString("TypeParameter", resourceCulture); }
        }
    }
}
