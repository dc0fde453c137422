using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Globalization;
using System.Net.Http;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Timers;
using System.Windows;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using RevitTools.Common;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Common.Common;
using Ixsato.Licence.Client.Shared;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.ClientServices.REST.Common;

#pragma warning disable CA1416

namespace RevitTools.PanelViews.MeasureIn3D
{
	/// <summary>
	///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
	/// </summary>
	// Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
	// -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
	// Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
	// mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	public class Localization
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Localization()
		{
		}

		/// <summary>
		///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle Ressourcenzuordnungen,
		///   die diese stark typisierte Ressourcenklasse verwenden.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Pick edge.
		/// </summary>
		public static string BtnPickEdge_Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Pick points.
		/// </summary>
		public static string BtnPickPoints_Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Cancel.
		/// </summary>
		public static string ButtonCancel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Element.
		/// </summary>
		public static string GroupElement_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie To copy the information, press CTRL + C {0}.
		/// </summary>
		public static string TbResultToolTip_Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie The distance between to points is calculated.
		///Selected points can be on the same or different elements.
		/// </summary>
		public static string ToolDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Measure in 3D.
		/// </summary>
		public static string ToolTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge ähnlich wie Values.
		/// </summary>
		public static string ValuesGroup_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
}
namespace RevitTools.Internal
{
	public class ProductBoardCompany
	{
		[JsonInclude]
		[JsonPropertyName("domain")]
		[MaxLength(256)]
		public string Domain;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardCompany(string companyDomain)
		{

		}
	}
}
namespace RevitTools.Internal
{
	public class ProductBoardSource
	{
		[JsonInclude]
		[JsonPropertyName("origin")]
		public string Origin;

		[JsonInclude]
		[JsonPropertyName("record_id")]
		public string RecordId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardSource(string origin)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardSource(string origin, string idRecord)
		{
			
		}
	}
}
namespace RevitTools.Internal
{
	public class ProductBoardUser
	{
		[JsonInclude]
		[JsonPropertyName("email")]
		[MaxLength(256)]
		public string UserEmail;

		[JsonInclude]
		[JsonPropertyName("external_id")]
		[MaxLength(256)]
		public string ExternalId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardUser(string userEmail)
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardUser(string userEmail, string idExternalUser)
		{
			
		}
	}
}
namespace RevitTools.Internal
{
	public class NoteProperties
	{
		public string Title;

		public string Content;

		public string DisplayURL;

		[MaxLength(256)]
		public string UserEmail;

		[MaxLength(256)]
		public string CompanyDomain;

		public string Origin;

		public List<string> Tags;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoteProperties()
		{

		}
	}
}
namespace RevitTools.Internal
{
	public class ProductBoardNote
	{
		private string _DisplayURL;

		[JsonInclude]
		[JsonPropertyName("title")]
		public string Title;
		
		[JsonInclude]
		[JsonPropertyName("content")]
		public string Content;
		
		[JsonInclude]
		[JsonPropertyName("tags")]
		public List<string> Tags;
		
		[JsonInclude]
		[JsonPropertyName("user")]
		public ProductBoardUser User;
		
		[JsonInclude]
		[JsonPropertyName("company")]
		public ProductBoardCompany Company;
		
		[JsonInclude]
		[JsonPropertyName("source")]
		public ProductBoardSource Source;
		
		[JsonInclude]
		[JsonPropertyName("display_url")]
		public string DisplayURL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		private string Serialized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductBoardNote(NoteProperties properties)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties(NoteProperties properties)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HttpRequestMessage CreateRequest(string apiURL)
		{
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Exception SendToPB(string authToken)
		{
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Exception SendToEndpoint()
		{
			return null;
		}
	}
}
namespace RevitTools.Internal
{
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public Account ActiveAccount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public LicenseType ActiveLicense
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(LicenseType);
			}
		}

		public Boolean IsLogged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		private bool TimerEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccountManager()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TokenChangedEvent(Object sender, TokenChangedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LicenseChangedEvent(Object sender, LicenceChangedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TimerElapsedEvent(Object sender, ElapsedEventArgs e)
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeRequestHandler()
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeUpdateTimer()
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AccountChangedEvent()
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateLicense()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignIn()
		{
			
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignIn(Window owner)
		{
			
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignOut()
		{
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AccountChangedReq()
		{

		}
	}
}
namespace RevitTools.Internal
{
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public virtual string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public virtual string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public int ActiveFeatureCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(Int32);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		public LicenseType LicenseType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(LicenseType);
			}
		}

		public string ExpiresIn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public DateTime? ExpirationDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Account(LicenceManager license, Notificator notificator)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidFeatureCode(int featureCode)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LicenseChangedEvent()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool UpdateLicense()
		{
			
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateFeatureCode()
		{

		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SignOut()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLicenseInfo()
		{
			return null;
		}
	}
}
namespace RevitTools.Internal
{
	public class LocalAccount : Account
	{
		public override string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public override string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{

		}
	}
}
namespace RevitTools.Internal
{
	public class WebAccount : Account
	{
		public override string ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public override string Email
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool UpdateLicense()
		{
			return true;
		}
	}
}
namespace RevitTools.Internal
{
	public class ApplicationProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<DocumentProxy> activeDocumentChanged;
		
		public UIControlledApplication UIApplication;

		public DocumentProxy ActiveDocument;

		private List<DocumentProxy> Documents;

		public List<FeatureStore> ApplicationStore;
		
		public event EventHandler<DocumentProxy> ActiveDocumentChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public AddInId AddInId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public ParameterManager ParameterManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationProxy(UIControlledApplication uiApplication)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeStore()
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HookUpBasicEvents()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentProxy GetDocument(Document document)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FeatureStore GetFeatureStore(Type type)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentOpened(Object sender, DocumentOpenedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentClosing(Object sender, DocumentClosingEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentChanged(Object sender, DocumentChangedEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentSaving(Object sender, DocumentSavingEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentSavingAs(Object sender, DocumentSavingAsEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewActivated(Object sender, ViewActivatedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentOpenedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentCreatedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentClosingEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<ViewActivatedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentChangedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavingEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavingAsEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentProxy> action)
		{
			
		}
	}
}
