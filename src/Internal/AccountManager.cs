using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Ixsato.Licence.Client.Shared;

namespace RevitTools.Internal
{
	/// <summary>
	/// Owns the current Account and rebuilds it whenever the token changes. Licence events reach it
	/// through Notificator as requests rather than as direct calls.
	/// </summary>
	public class AccountManager
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<Account> accountChanged;

		private Account Account;

		private LicenceManager License;

		private Notificator Notificator;

		private System.Timers.Timer ToUpdate;

		public event EventHandler<Account> AccountChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				accountChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				accountChanged -= value;
			}
		}

		public Account ActiveAccount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Account;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Account = value;
				AccountChangedEvent();
			}
		}

		public LicenseType ActiveLicense
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Account.LicenseType;
			}
		}

		public Boolean IsLogged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return License.IsValidToken;
			}
		}

		private bool TimerEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ToUpdate.Enabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ToUpdate.Enabled = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountManager()
		{
			InitializeProperties();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TokenChangedEvent(Object sender, TokenChangedEventArgs e)
		{
			// A new or dropped token is another account; the change is handled in Revit's API context.
			Notificator.MakeRequest(RequestId.AccountChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LicenseChangedEvent(Object sender, LicenceChangedEventArgs e)
		{
			Notificator.MakeRequest(RequestId.LicenseChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TimerElapsedEvent(Object sender, ElapsedEventArgs e)
		{
			ValidateLicense();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{
			// Notificator must exist before the first account is built, since each account keeps
			// it. Handlers are hooked only after Account is set, so an event never finds it null.
			License = LicenceManager.Instance;
			InitializeRequestHandler();
			Account = CreateAccount();
			License.TokenChanged += TokenChangedEvent;
			License.LicenceChanged += LicenseChangedEvent;
			InitializeUpdateTimer();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeRequestHandler()
		{
			Notificator = new Notificator(new Events
			{
				AccountChanged = AccountChangedEvent,
				LicenseChanged = () => Account.UpdateFeatureCode()
			});
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeUpdateTimer()
		{
			// The licence is checked again every quarter of an hour while the timer runs.
			ToUpdate = new System.Timers.Timer(TimeSpan.FromMinutes(15).TotalMilliseconds) { AutoReset = true, Enabled = true };
			// Elapsed runs on a pool thread. Any change found there comes back only through the
			// licence events and Notificator.
			ToUpdate.Elapsed += TimerElapsedEvent;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AccountChangedEvent()
		{
			// A new Account is built each time, so handlers on the old account's
			// LicenseTypeChanged do not carry over.
			Account = CreateAccount();
			accountChanged?.Invoke(this, Account);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateLicense()
		{
			License.CheckConnection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Account CreateAccount()
		{
			return License.IsWebToken ? new WebAccount(License, Notificator) : (Account)new LocalAccount(License, Notificator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignIn()
		{
			// The account is rebuilt whether or not the connection succeeded. The return value
			// reports the token's state afterwards.
			Task.Run(() => License.VerifConnectionAsync()).GetAwaiter().GetResult();
			AccountChangedEvent();
			return IsLogged;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignIn(Window owner)
		{
			return SignIn();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignOut()
		{
			// The old account signs out first, and the rebuilt account then matches the dropped
			// token.
			var signedOut = Account.SignOut();
			AccountChangedEvent();
			return signedOut;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AccountChangedReq()
		{
			// The rebuild is requested through Notificator rather than done on the calling thread.
			Notificator.MakeRequest(RequestId.AccountChanged);
		}
	}
}
