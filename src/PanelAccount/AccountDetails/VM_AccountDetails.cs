using RevitTools.Common;
using System.Runtime.CompilerServices;
using System.Windows;

namespace RevitTools.PanelAccount.AccountDetails
{  
	public class VM_AccountDetails : DataContext
	{
		public RevitTools.Internal.Account Account
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(RevitTools.Internal.Account);
			}
		}

		/// <summary>
		/// Read-only string, so the view receives ready text.
		/// </summary>
		public string RemainingDays
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(string);
			}
		}

		/// <summary>
		/// Typed as Visibility so XAML binds it directly, with no bool converter.
		/// </summary>
		public Visibility IsLicenseTypeVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Visibility);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateLicense()
		{
		}
	}
}
