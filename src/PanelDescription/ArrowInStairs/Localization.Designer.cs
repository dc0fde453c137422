using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace RevitTools.PanelDescription.ArrowInStairs
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
				if (ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("RevitTools.PanelDescription.ArrowInStairs.Localization", typeof(Localization).Assembly);
					resourceMan = temp;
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

		public static string ArrowInStairs_FirstSet
		{
			get { return ResourceManager.GetString("ArrowInStairs_FirstSet", resourceCulture); }
		}

		public static string BadNumberFormat
		{
			get { return ResourceManager.GetString("BadNumberFormat", resourceCulture); }
		}

		public static string GbTypeHeader
		{
			get { return ResourceManager.GetString("GbTypeHeader", resourceCulture); }
		}

		public static string StairsCount
		{
			get { return ResourceManager.GetString("StairsCount", resourceCulture); }
		}

		public static string StairsProperty
		{
			get { return ResourceManager.GetString("StairsProperty", resourceCulture); }
		}

		public static string GbOutputSettings
		{
			get { return ResourceManager.GetString("GbOutputSettings", resourceCulture); }
		}

		public static string ArrowRadius
		{
			get { return ResourceManager.GetString("ArrowRadius", resourceCulture); }
		}

		public static string ArrowAngle
		{
			get { return ResourceManager.GetString("ArrowAngle", resourceCulture); }
		}

		public static string ArrowLength
		{
			get { return ResourceManager.GetString("ArrowLength", resourceCulture); }
		}

		public static string BtnStorno
		{
			get { return ResourceManager.GetString("BtnStorno", resourceCulture); }
		}

		public static string BtnSave
		{
			get { return ResourceManager.GetString("BtnSave", resourceCulture); }
		}

		public static string ToolTitle
		{
			get { return ResourceManager.GetString("ToolTitle", resourceCulture); }
		}
	}
}
