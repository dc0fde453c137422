// Left out of the build with the ribbon design it belongs to (FrmMain's five-image icon set,
// IdentifierRibbon, IdentifierIDs, FullClassName, the licence library's FileHelper): see README.
// The first commit's members of FeatureData that need it, moved here unchanged.
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using RevitTools.Common;
using RevitTools.TE;
#if (REVIT2024 || REVIT2025)
using Ixsato.Licence.UI.WPF.Classes;
#endif
#if (REVIT2024 || REVIT2025 || REVIT2026)
using Ixsato.Licence.Common.Enums;
using Ixsato.RevitTools.Services;
#endif
using System.Linq;
using TrialExperienceFramework;
using static RevitTools.Properties.translations;
using Ixsato.Licence.UI.WPF.Classes.Operations;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;
using RevitTools.TE.UI;
using System;

namespace RevitTools.Internal
{
	public partial class FeatureData : DataContext
	{
#if (REVIT2024 || REVIT2025 || REVIT2026)
		public BitmapImage Image
		{
			get
			{
				return GetImage(FrmMain.IconSet);
			}
		}

		public BitmapImage BaseImage
		{
			get
			{
				return GetImage(FrmMain.IconSet.Big);
			}
		}
#endif

		public ContextualHelp ContextualHelp
		{
			get
			{
				return new ContextualHelp(ContextualHelpType.ChmFile, Ixsato.Licence.Services.Common.Helpers.FileHelper.GetHelpFileUrl());
			}
		}

#if (REVIT2024 || REVIT2025 || REVIT2026)
		/// <summary>
		/// Gets a BitMapImage for the Ribbon button or the explanation coming according to the iconSET state (5 options). 
		/// </summary>
		public BitmapImage GetImage(IconSet iconSet)
		{
			return GetImage(iconSet, Licensed());
		}
#endif
        /// <summary>
        ///     Get the image according to the IconSET 
        /// </summary>
        /// <param name="iconSet">IconSet the 5 item collection/list of images for the buttons.</param>
        /// <param name="isLicensed">Whether the feature is licensed.</param>
        /// <returns>The apropiate image</returns>
        public BitmapImage GetImage(IconSet iconSet, bool isLicensed)
		{
			if (isLicensed)
			{
				if (IsActive)
				{
					return iconSet.Licensed_Active;
				}
				else
				{
					if (AnyIncludedFeatures)
					{
						return iconSet.Licensed_NotActive_WithIncludedFeatures;
					}
					else
					{
						return iconSet.Licensed_NotActive;
					}
				}
			}
			else
			{
				if (IsActive)
				{
					return iconSet.NotLicensed_Active;
				}
				else
				{
					return iconSet.NotLicensed_NotActive;
				}
			}
		}

		public void SetVisibility(int value)
		{
			if (AnyIncludedFeatures)
			{
				foreach (FeatureData featureData in IncludedFeatures)
				{
					string commandId = $"{IdentifierRibbon.RTV2}.{featureData.CommandPath}";

					foreach (var ribbonTab in IdentifierIDs.Current.RibbonTabs)
					{
						ribbonTab.GetRibbonTab().SetItemVisibility(value.ToString(), commandId);
					}
				}
			}
		}

		public ButtonData GetDownButtonData()
		{
			string _assemblyPath = Internal.Assembly.FullName;

			var buttondata = new PushButtonData($"{IdentifierRibbon.RTV2}.Settings", Name, _assemblyPath, FullClassName.RTV2.Manage)
			{
				AvailabilityClassName = FullClassName.AvailabilityClass,
				ToolTip = "ToolTip",
				
			};

			if (IsLicensed)
			{
				if (IsActive)
					buttondata.Image = Properties.Resources.Licensed_Active;
				else
				{
					if (AnyIncludedFeatures)
						buttondata.Image = Properties.Resources.Licensed_NotActive_WithIncludedFeatures;
					else
						buttondata.Image = Properties.Resources.Licensed_NotActive;
				}
			}
			else
			{
				if (IsActive)
					buttondata.Image = Properties.Resources.NotLicensed_Active;
				else
					buttondata.Image = Properties.Resources.NotLicensed_NotActive;
			}

			return buttondata;
		}

	}
}
