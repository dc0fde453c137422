namespace RevitTools.PanelParametersMEP.RouteLength
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localization
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.PanelParametersMEP.RouteLength.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        public static string BtnClose
        {
            get
            {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }
        public static string BtnConfirm
        {
            get
            {
                return ResourceManager.GetString("BtnConfirm", resourceCulture);
            }
        }
        public static string BtnCopy
        {
            get
            {
                return ResourceManager.GetString("BtnCopy", resourceCulture);
            }
        }
        public static string BtnSelect
        {
            get
            {
                return ResourceManager.GetString("BtnSelect", resourceCulture);
            }
        }
        public static string CableTrayFittingLength
        {
            get
            {
                return ResourceManager.GetString("CableTrayFittingLength", resourceCulture);
            }
        }
        public static string CableTrayLength
        {
            get
            {
                return ResourceManager.GetString("CableTrayLength", resourceCulture);
            }
        }
        public static string ConduitFittingLength
        {
            get
            {
                return ResourceManager.GetString("ConduitFittingLength", resourceCulture);
            }
        }
        public static string ConduitLength
        {
            get
            {
                return ResourceManager.GetString("ConduitLength", resourceCulture);
            }
        }
        public static string DuctAccessoryLength
        {
            get
            {
                return ResourceManager.GetString("DuctAccessoryLength", resourceCulture);
            }
        }
        public static string DuctFittingLength
        {
            get
            {
                return ResourceManager.GetString("DuctFittingLength", resourceCulture);
            }
        }
        public static string DuctFlexibleLength
        {
            get
            {
                return ResourceManager.GetString("DuctFlexibleLength", resourceCulture);
            }
        }
        public static string DuctLength
        {
            get
            {
                return ResourceManager.GetString("DuctLength", resourceCulture);
            }
        }
        public static string InfoMsgWrongSelect
        {
            get
            {
                return ResourceManager.GetString("InfoMsgWrongSelect", resourceCulture);
            }
        }
        public static string MsgFailed
        {
            get
            {
                return ResourceManager.GetString("MsgFailed", resourceCulture);
            }
        }
        public static string MsgWrongSelect
        {
            get
            {
                return ResourceManager.GetString("MsgWrongSelect", resourceCulture);
            }
        }
        public static string PipeAccessoryLength
        {
            get
            {
                return ResourceManager.GetString("PipeAccessoryLength", resourceCulture);
            }
        }
        public static string PipeFittingLength
        {
            get
            {
                return ResourceManager.GetString("PipeFittingLength", resourceCulture);
            }
        }
        public static string PipeFlexibleLength
        {
            get
            {
                return ResourceManager.GetString("PipeFlexibleLength", resourceCulture);
            }
        }
        public static string PipeLength
        {
            get
            {
                return ResourceManager.GetString("PipeLength", resourceCulture);
            }
        }
        public static string SystemLength
        {
            get
            {
                return ResourceManager.GetString("SystemLength", resourceCulture);
            }
        }
        public static string TaskDialogMessage
        {
            get
            {
                return ResourceManager.GetString("TaskDialogMessage", resourceCulture);
            }
        }
        public static string ToolTitle
        {
            get
            {
                return ResourceManager.GetString("ToolTitle", resourceCulture);
            }
        }
    }
}
