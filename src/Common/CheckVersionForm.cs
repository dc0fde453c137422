using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace RevitTools.Common
{  
	public partial class CheckVersionForm : Window
	{
		private string PublishedVersion;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CheckVersionForm()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupForm(string publishedVersion, Visibility ignoreVersionVisibility)
		{
		}

		/// <summary>
		/// MouseDown fires on press of any button, right and middle included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void imgDownload_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}

		/// <summary>
		/// Checked fires only when ticked; unticking raises Unchecked, which this form does not
		/// handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbIgnoreVersion_Checked(object sender, RoutedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Show(string publishedVersion, Visibility ignoreVersionVisibility)
		{
		}
	}
}
