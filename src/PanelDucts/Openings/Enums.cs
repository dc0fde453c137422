using System;

namespace RevitTools.PanelDucts.Openings
{
	public enum ActionID
	{
		/// <summary>
		/// Values follow declaration order; add actions at the end to keep existing numbers.
		/// </summary>
		None,
		InsertRequest,
		InsertOtvor,
		Delete,
		UpdateInformation,
		InsertOtvorAll,
		InsertRequestAll,
		MergeALl,
		UpdateVyskaSirka,
		UpdatePrumer,
		UpdateOdsazeni,
		UpdatePozarniUcpavka,
		Validate,
		UnMerge,
		DeleteRequests,
		DeleteElements,
		DeleteFromProjectInfo,
		FindChangedGeometry,
		UpdatePozarniUcpavkaName,
		SetSectionBox,
		MergeSelected,
		MergeRequestSelected,
		LoadFamily
	}
	[Serializable]
	public enum Categorie
	{
		Vse = 0,
		Potrubi = 1,
		Trubky = 2,
		KabeloveLavky = 3,
		InstalacniTrubky = 4
	}
	public enum CategorieArch
	{
		Vse = 0,
		Wall = 1,
		Ceiling = 2,
		Floor = 3,
		RoofBase = 4,
		Stairs = 5,
		OST_Columns = 6,
		OST_StructuralColumns = 7,
		OST_StructuralFraming = 8,
		OST_StructuralFoundation = 9,
		OST_GenericModel = 10
	}
	[Serializable]
	public enum OpenTypes
	{
		/// <summary>
		/// Starts at 1, so a default or zeroed OpenTypes matches no member.
		/// </summary>
		Rectangle = 1,
		Circle = 2
	}
	[Serializable]
	public enum ProstupStatus
	{
		New = 0,
		Created = 1,
		Request = 2,
		ForMerge = 3,
		Moved = 4,
		Deleted = 5
	}
}
