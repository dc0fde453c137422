using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Brushes = System.Windows.Media.Brushes;

namespace RevitTools.Internal;

[LicenseProvider(typeof(PayLicenseProvider))]
public partial class OnlyLicensedForm
{
    /// <summary>
    /// Validate throws when no licence is granted. Thrown here, the form type fails to initialise
    /// and stays unusable for the rest of the process.
    /// </summary>
    static OnlyLicensedForm()
    {
        LicenseManager.Validate(typeof(OnlyLicensedForm));
    }

    public OnlyLicensedForm()
    {
        InitializeComponent();
        // With no active document the owner stays null, so CenterOwner has no window to centre on.
        Owner = Context.ActiveUiDocument?.Application.MainWindowHandle.GetWindow();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupForm(FeatureData featureData)
    {
    }

    private void btnUpgrade_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnAbout_Click(object sender, RoutedEventArgs e)
    {
    }

    private void hlFeature_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
    }

    public static void Show(FeatureData featureData)
    {
    }
}
