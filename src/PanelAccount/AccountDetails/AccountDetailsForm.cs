using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Navigation;

namespace RevitTools.PanelAccount.AccountDetails
{  
	public partial class AccountDetailsForm : Window
	{
		public VM_AccountDetails VM_AccountDetails;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountDetailsForm()
		{
			// Must run before any control is used: it builds the XAML tree and hooks the Click and
			// RequestNavigate handlers.
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupForm()
		{
			VM_AccountDetails = new VM_AccountDetails();
			DataContext = VM_AccountDetails;
			Title = Localization.ToolTitle;
			btnClose.Content = Localization.BtnClose;
			hlLicenseAck.Inlines.Add(Localization.TbLicenseAck);
			var shopUrl = Ixsato.Licence.Client.Shared.LicenceManager.Instance.ShopURL;
			if (!string.IsNullOrEmpty(shopUrl))
				hlLicenseAck.NavigateUri = new System.Uri(shopUrl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnUpdateLicense_Click(object sender, RoutedEventArgs e)
		{
			VM_AccountDetails.UpdateLicense();
		}

		/// <summary>
		/// A hyperlink in a plain Window navigates nowhere by itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void hlLicenseAck_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
			e.Handled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
