using System;
using System.Collections.Generic;

namespace RevitTools.PanelOpenings.Openings
{
	/// <summary>
	/// Runtime serializers save the private fields below by name, so renaming, retyping or removing
	/// one changes how earlier saved data maps back.
	/// </summary>
	[Serializable]
	public class ProstupDetail
	{
		/// <summary>
		/// Every string and list field starts as null, and the enum fields start at their zero
		/// value, until a caller sets them.
		/// </summary>
		private string _requestGuidId;

		private string _mepSystemName;

		private string _mepCurveName;

		private string _mepCurveDimension;

		private double _mepCurveSirka;

		private double _mepCurveVyska;

		private double _mepCurvePrumer;

		private double _otvorPrumer;

		private double _otvorSirka;

		private double _otvorVyska;

		private double _mepCurveTloustkaIzolace;

		private bool _isMepCurveRound;

		private List<string> _mepElementsGuidId;

		private string _constructionElementGuidId;

		private string _cutObjectName;

		private double _odsazeni;

		private double _hloubka;

		private OpenTypes _openType;

		private ProstupStatus _prostupStatus;

		private List<Comments> _comments;

		private string _otvorGuidId;

		private Categorie _category;

		private bool _pozarniUcpavka;

		private string _pozarniUcpavkaName;

		private List<ElementMaterial> _materials;

		private double _centerPointX;

		private double _centerPointY;

		private double _centerPointZ;

		private bool _isMerged;

		private bool _isInvalid;

		private string _isInvalidMessage;

		private bool _isMoved;

		public string ProstupDetailGuid { get; set; }

		public string RequestGuidID
		{
			get
			{
				return _requestGuidId;
			}
			set
			{
				_requestGuidId = value;
			}
		}

		public string MEPSystemName
		{
			get
			{
				return _mepSystemName;
			}
			set
			{
				_mepSystemName = value;
			}
		}

		public string MEPCurveName
		{
			get
			{
				return _mepCurveName;
			}
			set
			{
				_mepCurveName = value;
			}
		}

		public string MEPCurveDimension
		{
			get
			{
				return _mepCurveDimension;
			}
			set
			{
				_mepCurveDimension = value;
			}
		}

		/// <summary>
		/// Formats all three sizes with the current culture, zeros included: diameter 0, width 200,
		/// height 150 gives "0/200x150", and 12.5 shows as "12,5" under a comma-decimal culture.
		/// </summary>
		public string VelikostOtvoru => OtvorPrumer + "/" + OtvorSirka + "x" + OtvorVyska;

		public double MEPCurveSirka
		{
			get
			{
				return _mepCurveSirka;
			}
			set
			{
				_mepCurveSirka = value;
			}
		}

		public double MEPCurveVyska
		{
			get
			{
				return _mepCurveVyska;
			}
			set
			{
				_mepCurveVyska = value;
			}
		}

		public double MEPCurvePrumer
		{
			get
			{
				return _mepCurvePrumer;
			}
			set
			{
				_mepCurvePrumer = value;
			}
		}

		public double OtvorPrumer
		{
			get
			{
				return _otvorPrumer;
			}
			set
			{
				_otvorPrumer = value;
			}
		}

		public double OtvorSirka
		{
			get
			{
				return _otvorSirka;
			}
			set
			{
				_otvorSirka = value;
			}
		}

		public double OtvorVyska
		{
			get
			{
				return _otvorVyska;
			}
			set
			{
				_otvorVyska = value;
			}
		}

		public double MEPCurveTloustkaIzolace
		{
			get
			{
				return _mepCurveTloustkaIzolace;
			}
			set
			{
				_mepCurveTloustkaIzolace = value;
			}
		}

		public bool IsMEPCurveRound
		{
			get
			{
				return _isMepCurveRound;
			}
			set
			{
				_isMepCurveRound = value;
			}
		}

		/// <summary>
		/// The setter keeps the caller's list itself, so later edits through either reference
		/// change this object too.
		/// </summary>
		public List<string> MepElementsGuidId
		{
			get
			{
				return _mepElementsGuidId;
			}
			set
			{
				_mepElementsGuidId = value;
			}
		}

		public string ConstructionElementGuidId
		{
			get
			{
				return _constructionElementGuidId;
			}
			set
			{
				_constructionElementGuidId = value;
			}
		}

		public string CutObjectName
		{
			get
			{
				return _cutObjectName;
			}
			set
			{
				_cutObjectName = value;
			}
		}

		public double Odsazeni
		{
			get
			{
				return _odsazeni;
			}
			set
			{
				_odsazeni = value;
			}
		}

		public OpenTypes OpenType
		{
			get
			{
				return _openType;
			}
			set
			{
				_openType = value;
			}
		}

		public ProstupStatus ProstupStatus
		{
			get
			{
				return _prostupStatus;
			}
			set
			{
				_prostupStatus = value;
			}
		}

		/// <summary>
		/// The list is shared with the caller, not copied, and stays null until assigned.
		/// </summary>
		public List<Comments> Comments
		{
			get
			{
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}

		public string OtvorGuidID
		{
			get
			{
				return _otvorGuidId;
			}
			set
			{
				_otvorGuidId = value;
			}
		}

		public Categorie Category
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
			}
		}

		public bool PozarniUcpavka
		{
			get
			{
				return _pozarniUcpavka;
			}
			set
			{
				_pozarniUcpavka = value;
			}
		}

		public string PozarniUcpavkaName
		{
			get
			{
				return _pozarniUcpavkaName;
			}
			set
			{
				_pozarniUcpavkaName = value;
			}
		}

		/// <summary>
		/// Shared with the caller like the other lists, and null until assigned.
		/// </summary>
		public List<ElementMaterial> Materials
		{
			get
			{
				return _materials;
			}
			set
			{
				_materials = value;
			}
		}

		public double Hloubka
		{
			get
			{
				return _hloubka;
			}
			set
			{
				_hloubka = value;
			}
		}

		public double centerPoint_X
		{
			get
			{
				return _centerPointX;
			}
			set
			{
				_centerPointX = value;
			}
		}

		public double centerPoint_Y
		{
			get
			{
				return _centerPointY;
			}
			set
			{
				_centerPointY = value;
			}
		}

		public double centerPoint_Z
		{
			get
			{
				return _centerPointZ;
			}
			set
			{
				_centerPointZ = value;
			}
		}

		public bool IsMerged
		{
			get
			{
				return _isMerged;
			}
			set
			{
				_isMerged = value;
			}
		}

		public bool IsInvalid
		{
			get
			{
				return _isInvalid;
			}
			set
			{
				_isInvalid = value;
			}
		}

		/// <summary>
		/// Nothing ties this text to IsInvalid, so a message can remain after IsInvalid goes back
		/// to false.
		/// </summary>
		public string IsInvalidMessage
		{
			get
			{
				return _isInvalidMessage;
			}
			set
			{
				_isInvalidMessage = value;
			}
		}

		public bool IsMoved
		{
			get
			{
				return _isMoved;
			}
			set
			{
				_isMoved = value;
			}
		}
	}
}
