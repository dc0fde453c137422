using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelAccount.AccountDetails
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	public class Localization
    {
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Localization()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("RevitTools.PanelAccount.AccountDetails.Localization", typeof(Localization).Assembly);
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		public static string BtnClose
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("BtnClose", resourceCulture);
			}
		}

		public static string TbLicenseAck
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("TbLicenseAck", resourceCulture);
			}
		}

		public static string TbLicenseRemainingDays
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("TbLicenseRemainingDays", resourceCulture);
			}
		}

		public static string TbLicenseType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("TbLicenseType", resourceCulture);
			}
		}

		public static string ToolTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("ToolTitle", resourceCulture);
			}
		}

		public static string TbUser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("TbUser", resourceCulture);
			}
		}
	}
}
