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
				return RevitTools.Internal.Licensing.AccountManager.ActiveAccount;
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
				// Without a licence no day is left.
				return Account.ExpiresIn ?? "0";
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
				return Account.LicenseType == RevitTools.Internal.LicenseType.Invalid ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateLicense()
		{
			Account.UpdateLicense();
			NotifyPropertyChanged(nameof(Account));
			NotifyPropertyChanged(nameof(RemainingDays));
			NotifyPropertyChanged(nameof(IsLicenseTypeVisible));
		}
	}
}
