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
