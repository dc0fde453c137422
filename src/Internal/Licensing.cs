using System;
using Ixsato.Licence.Client.Shared;
using RevitTools.Internal.UI;

namespace RevitTools.Internal
{
    /// <summary>
    /// What the ribbon knows of the licence: whether the licensed UI shows, and the changes of
    /// account, licence type and information, fed by the account manager and the licence client.
    /// </summary>
    public static class Licensing
    {
        public static event EventHandler InformationChanged;
        public static event EventHandler<IconSet> ImagesChanged;
        public static event EventHandler<LicenseType> LicenseTypeChanged;
        public static event EventHandler<Account> AccountChanged;

        public static AccountManager AccountManager { get; private set; }

        /// <summary>
        /// Creates the account manager and relays its changes. Called once at start-up, where
        /// Revit's API context lets it create its external event.
        /// </summary>
        public static void Initialize()
        {
            AccountManager = new AccountManager();
            AccountManager.AccountChanged += (sender, account) =>
            {
                Subscribe(account);
                AccountChanged?.Invoke(sender, account);
                InformationChanged?.Invoke(sender, EventArgs.Empty);
            };
            Subscribe(AccountManager.ActiveAccount);
        }

        static void Subscribe(Account account)
        {
            account.LicenseTypeChanged += (sender, licenseType) =>
            {
                LicenseTypeChanged?.Invoke(sender, licenseType);
                InformationChanged?.Invoke(sender, EventArgs.Empty);
            };
        }

        /// <summary>
        /// The buttons take their images from the icon set.
        /// </summary>
        public static void ChangeImages(IconSet iconSet)
        {
            ImagesChanged?.Invoke(null, iconSet);
        }

        /// <summary>
        /// The licensed UI shows only while the licence client holds a valid licence.
        /// </summary>
        public static bool ShowUI()
        {
            try
            {
                LicenceManager.Instance.ThrowIfInvalidLicence();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// What is not licence protected always shows.
        /// </summary>
        public static bool ShowUI(bool licenseProtected)
        {
            return !licenseProtected || ShowUI();
        }

        /// <summary>
        /// Checks the licence again now and tells the ribbon.
        /// </summary>
        public static void Control()
        {
            LicenceManager.Instance.CheckConnection();
            InformationChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    public static class LicenseHelper
    {
        /// <summary>
        /// A feature code is free when the licence held is the one for that code.
        /// </summary>
        public static bool FeatureIsFree(int featureCode)
        {
            return Licensing.ShowUI() && LicenceManager.Instance.FeatureCode == featureCode;
        }
    }
}
