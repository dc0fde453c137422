/*
 * Registers one panel instance, built once in the static constructor, that offers two features.
 * Each FeatureData carries its display text, command type path, image, hashtag, full-licence
 * requirement and stacked button style. Create hands all of its work to PanelData.
 */
using System.Collections.Generic;

using RevitTools.Internal;
using RevitTools.Internal.Data;


namespace RevitTools.PanelCivil3D
{
	public class PanelCivil3D : PanelData
	{
		#region Instance
		static readonly PanelCivil3D	_Instance;
		public static PanelCivil3D	Instance					{ get { return _Instance; } }

		static PanelCivil3D()
		{
			_Instance = new PanelCivil3D();
		}
		#endregion

		#region Private Features
		/// <summary>
		/// CommandPath is a plain string, so renaming the command class will not raise a compile
		/// error here.
		/// </summary>
		public static FeatureData ImportDTM				= new FeatureData() { ID = 12, Name = "ImportDTM", Text = Internal.Buttons.Localization.BtnImportDTM, CommandPath = "RevitTools.PanelCivil3D.ImportDTM.Command", HashTag = "#ImportDTM", ImageName = "ImportDTM.png", RequiredLicenseType = LicenseType.Full, Style = ButtonStyle.Stacked };
		public static FeatureData GeometryExport		= new FeatureData() { ID = 13, Name = "GeometryExport", Text = Internal.Buttons.Localization.BtnGeometryExport, CommandPath = "RevitTools.PanelCivil3D.GeometryExport.Command", HashTag = "#GeometryExport", ImageName = "GeometryExport.png", RequiredLicenseType = LicenseType.Full, Style = ButtonStyle.Stacked };
		#endregion


		#region Properties
		// Dynamically create features
		public override List<FeatureData> Features
		{
			// A fresh list is returned on each read, but its items are the shared static
			// FeatureData objects, so changing an item changes it for every caller.
			get { return new List<FeatureData>{
				ImportDTM, GeometryExport
			}; }
		}
		#endregion


        #region Create
        public override void Create(CreationData creationData)
		{
			base.Create(creationData);
		}
        #endregion
    }
}
