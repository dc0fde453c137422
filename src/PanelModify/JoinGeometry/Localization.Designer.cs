namespace RevitTools.PanelModify.JoinGeometry;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
public class Localization
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public static ResourceManager ResourceManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("RevitTools.PanelModify.JoinGeometry.Localization", typeof(Localization).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public static CultureInfo Culture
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

	public static string JoinGeometry_Button
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_Button", resourceCulture);
		}
	}

	public static string JoinGeometry_description
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_description", resourceCulture);
		}
	}

	public static string JoinGeometry_btnLoad_ToolTip
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnLoad_ToolTip", resourceCulture);
		}
	}

	public static string JoinGeometry_btnSave_ToolTip
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnSave_ToolTip", resourceCulture);
		}
	}

	public static string JoinGeometry_btnRemoveAll_ToolTip
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnRemoveAll_ToolTip", resourceCulture);
		}
	}

	public static string JoinGeometry_btnAddRow_ToolTip
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnAddRow_ToolTip", resourceCulture);
		}
	}

	public static string JoinGeometry_dgItems_1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_dgItems_1", resourceCulture);
		}
	}

	public static string JoinGeometry_dgItems_2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_dgItems_2", resourceCulture);
		}
	}

	public static string JoinGeometry_cbOnlyOverLaps
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_cbOnlyOverLaps", resourceCulture);
		}
	}

	public static string JoinGeometry_cbOverWrite
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_cbOverWrite", resourceCulture);
		}
	}

	public static string JoinGeometry_btnJoin
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnJoin", resourceCulture);
		}
	}

	public static string JoinGeometry_btnCancel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnCancel", resourceCulture);
		}
	}

	public static string JoinGeometry_title_1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_title_1", resourceCulture);
		}
	}

	public static string JoinGeometry_title_2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_title_2", resourceCulture);
		}
	}

	public static string JoinGeometry_btnSave
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ResourceManager.GetString("JoinGeometry_btnSave", resourceCulture);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal Localization()
	{
	}
}
