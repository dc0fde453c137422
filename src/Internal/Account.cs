using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Ixsato.Licence.Client.Shared;

namespace RevitTools.Internal
{
	/// <summary>
	/// The signed-in user's view of the licence: who they are, which licence type, until when, and
	/// which feature code is active. Subclasses choose the starting feature code.
	/// </summary>
	public class Account
	{
		protected int AppDefaultFeatureCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<LicenseType> licenseTypeChanged;

		protected LicenceManager License;

		protected Notificator Notificator;

		protected int FeatureCode;

		public event EventHandler<LicenseType> LicenseTypeChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				licenseTypeChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				licenseTypeChanged -= value;
			}
		}

		public virtual string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.UserId;
			}
		}

		public virtual string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.Login;
			}
		}

		public int ActiveFeatureCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FeatureCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only the code the account started with or the licence's current code is
				// accepted. Any other value is ignored without notice.
				if (ValidFeatureCode(value))
					FeatureCode = value;
			}
		}

		public LicenseType LicenseType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The expiration-approaching states still count as usable, and a trial licence in
				// those states stays Trial. Every other state is Invalid.
				switch (License.LicenceState)
				{
					case LicenceState.Trial:
						return LicenseType.Trial;
					case LicenceState.Allowed:
					case LicenceState.ExpirationApproaching15:
					case LicenceState.ExpirationApproaching5:
					case LicenceState.ExpirationImminent:
					case LicenceState.ApproachingExpiration:
						return License.IsTrialLicence ? LicenseType.Trial : LicenseType.Full;
					default:
						return LicenseType.Invalid;
				}
			}
		}

		public string ExpiresIn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Whole days left, rounded up; none without a valid licence.
				return ExpirationDate is DateTime date ? Math.Max(0, (int)Math.Ceiling((date - DateTime.UtcNow).TotalDays)).ToString() : null;
			}
		}

		public DateTime? ExpirationDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// An invalid licence reports no date, so ExpiresIn is null as well. For example, a
				// date 1.2 days ahead gives "2", and a past date gives "0".
				return LicenseType == LicenseType.Invalid ? (DateTime?)null : License.LicenceExpirationDate;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Account(LicenceManager license, Notificator notificator)
		{
			License = license;
			Notificator = notificator;
			// The licence's code at construction stays the default for this account's lifetime,
			// even after the licence's own code changes.
			AppDefaultFeatureCode = license.FeatureCode;
			FeatureCode = AppDefaultFeatureCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidFeatureCode(int featureCode)
		{
			return featureCode == AppDefaultFeatureCode || featureCode == License.FeatureCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LicenseChangedEvent()
		{
			licenseTypeChanged?.Invoke(this, LicenseType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool UpdateLicense()
		{
			// The async update runs on a pool thread and is waited on, so the caller blocks until
			// it ends without its continuations needing the caller's context.
			Task.Run(() => License.UpdateLicenceAsync()).GetAwaiter().GetResult();
			UpdateFeatureCode();
			return LicenseType != LicenseType.Invalid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateFeatureCode()
		{
			// A code the new licence no longer covers falls back to the licence's own.
			if (!ValidFeatureCode(FeatureCode))
				FeatureCode = License.FeatureCode;
			// The event is raised on every call, whether or not the code or the licence type
			// changed.
			LicenseChangedEvent();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignOut()
		{
			Task.Run(() => License.DisconnectAsync()).GetAwaiter().GetResult();
			UpdateFeatureCode();
			// Success means the token is no longer valid.
			return !License.IsValidToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLicenseInfo()
		{
			return $"{Email} {LicenseType} {ExpiresIn}";
		}
	}
}
namespace RevitTools.Internal
{
	/// <summary>
	/// An account for a licence without a web token. Its ID is the Windows user name rather than
	/// the licence's user id.
	/// </summary>
	public class LocalAccount : Account
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LocalAccount(LicenceManager license, Notificator notificator) : base(license, notificator)
		{
			InitializeProperties();
		}

		public override string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Environment.UserName;
			}
		}

		public override string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.Login;
			}
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{
			// Without a web account the licence's own feature code is the only one.
			FeatureCode = License.FeatureCode;
		}
	}
}
namespace RevitTools.Internal
{
	public class WebAccount : Account
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebAccount(LicenceManager license, Notificator notificator) : base(license, notificator)
		{
			InitializeProperties();
		}

		public override string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.UserId;
			}
		}

		public override string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.Login;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{
			// The web account starts on the application's default feature code.
			FeatureCode = AppDefaultFeatureCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool UpdateLicense()
		{
			// The accessible licence types are refreshed before the licence itself is updated.
			Task.Run(() => License.UpdateAccessibleLicenceTypesAsync()).GetAwaiter().GetResult();
			return base.UpdateLicense();
		}
	}
}
