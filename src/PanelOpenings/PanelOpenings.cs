using System.Collections.Generic;
using RevitTools.Internal;
using System.ComponentModel;

namespace RevitTools.PanelOpenings
{
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class PanelOpenings : PanelData
	{
		static readonly PanelOpenings _Instance;
		public static FeatureData Openings;

		#region Constructors
		public static PanelOpenings Instance { get { return _Instance; } }

		/// <summary>
		/// Runs once per AppDomain. If feature 628 is not free, Openings and _Instance stay null,
		/// so Instance returns null and Features holds a single null entry.
		/// </summary>
		static PanelOpenings()
		{
            if (LicenseHelper.FeatureIsFree(628))
			{
                // LicenseManager.Validate throws when no valid license is granted, so in that case
                // Openings and _Instance are never assigned.
                LicenseManager.Validate(typeof(PanelOpenings));
                Openings = new FeatureData()
				{
					ID = 71,
					Name = "Prostupy",
					Text = "Otvory ve stěnách",
					ToolTip = "Používá se k vkládání prostřupů",
					Description = "Použije se k vkládání prostřupů do stěn.",
					CommandPath = "RevitTools.PanelOpenings.Openings.CommandOtvory",
					HashTag = "#VY_32_INOVACE_RIO1A#T17-08-INFORMACE-O-PROUDU-SBORNIK-02",
					RequiredLicenseType = LicenseType.Full,
					ImageName = "otvory.png"
				};

				_Instance = new PanelOpenings();
			}
		}

        public override List<FeatureData> Features
        {
            get
            {
                // Builds a new list on every read, so callers can change it without affecting the
                // panel.
                return new List<FeatureData>()
                {
                    Openings
                };
            }
        }


        /// <summary>
        /// Created at start-up, behind the licence check: registers the openings pane and updater.
        /// </summary>
        public PanelOpenings()
        {
            global::RevitTools.PanelOpenings.Openings.CommandOtvory.RegisterDockWindow(Internal.RevitTools.Instance.UiControlledApplication);
            global::RevitTools.PanelOpenings.Openings.CommandOtvory.RegisterUpdater(Internal.RevitTools.Instance.UiControlledApplication);
        }

        public override void Create(CreationData creationData)
		{
		
		}
		#endregion
	}
}
