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
	public class FeatureData : DataContext
	{
		public event EventHandler IsActiveChanged;

		public int ID { get; set; }

		public string Name { get; set; }

		public string Text { get; set; }

		public string ToolTip { get; set; }

		public string Description { get; set; }

		public string CommandPath { get; set; }

		public string HashTag { get; set; } = "{0}";

		public string ImageName { get; set; }

		public bool IsIncluded { get; set; } = true;

		public bool IsInternal { get; set; } = true;

		public LicenseType RequiredLicenseType { get; set; }

#if (REVIT2024 || REVIT2025 || REVIT2026)
		public Style Style { get; set; }
#endif

		public List<FeatureData> IncludedFeatures { get; set; }

		private bool IsRegistryActive
		{
			get
			{
				return true;
			}
		}

		private bool Licensed()
		{
			return true;
		}

		public string InlineText
		{
			get
			{
				switch (RequiredLicenseType)
				{
					case LicenseType.Basis:
					case LicenseType.Professional:
					case LicenseType.Gold:
					case LicenseType.LPG_Supporter:
					case LicenseType.LPG_Promodel:
					case LicenseType.NCDRUG_Gratis:
					case LicenseType.Diamond:
						{
							return null;
						}

					case LicenseType.Trial:
						{
							return string.Format(Application.TrialRemainingDays, GetRemainingDays(1));
						}

					default:
						{
							return Application.NotLicensed;
						}
				}
			}
		}

		public bool IsLicensed
		{
			get { return Licensed(); }
		}

		public bool IsActive
		{
			get;
			set;
		}

		public bool IsChecked
		{
			get;
			set;
		}

		public bool AnyIncludedFeatures
		{
			get
			{
				return !(IncludedFeatures is null);
			}
		}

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

		private void SetIncludedFeatures(bool isActive)
		{
			if (!(IncludedFeatures is null))
			{
				foreach (FeatureData featureData in IncludedFeatures)
				{
					featureData.IsActive = isActive && !(featureData.AnyIncludedFeatures);

					if (featureData.AnyIncludedFeatures)
					{
						featureData.SetIncludedFeatures(featureData.IsActive);
					}
				}
			}
		}

#if (REVIT2024 || REVIT2025 || REVIT2026)
        public void Save(bool includedFeaturesToo)
		{
			Persistence.SetDataValue($"RTv2_{ID}_", IsActive);

			Persistence.SetDataValue($"RTv2_{ID}_isLicensed", IsLicensed);

			if (includedFeaturesToo)
			{
				SetIncludedFeatures(IsActive);
			}
		}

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

		public ButtonData GetPushButtonData()
		{
			string _assemblyPath = Internal.Assembly.FullName;

			var buttondata = new PushButtonData($"{IdentifierRibbon.RTV2}.{CommandPath}", 
				Localize(Text), 
				_assemblyPath, 
				FullClassName.RTV2.Manage)
			{
				AvailabilityClassName = FullClassName.AvailabilityClass,
				ToolTip = Localize(Text)
			};

			buttondata.Image = BasisHelper.ResizeImage(
				ImageHelper.BitmapSourceToBitmap(
					GetImage(FrmMain.IconSet, false)), 20, 20);

			buttondata.LargeImage = GetImage(FrmMain.IconSet.Big);

			if (Persistence.TrialExpired)
			{
				buttondata.Text = $"[{string.Format(Application.TrialExpired, GetRemainingDays(0))}]" + Localize(Text);
				return buttondata;
			}

			string inlineText = InlineText;

			if (inlineText is null)
			{
				buttondata.Text = Localize(Text);
			}
			else
			{
				buttondata.Text = Localize(inlineText) + " - " + Localize(Text);
			}

			if (IsInternal && !IsLicensed)
			{
				TrialVersion.InActiveTrial(feature: this, applyDailyLimitation: false);
			}

#if REVIT2026
			buttondata.LongDescription = Description;
#endif

			buttondata.ToolTip = Localize(Description);

			return buttondata;
		}

		public static FeatureData CreateEmpty(string btnName)
		{
			return new FeatureData()
			{
				Text = btnName,
				Name = btnName,
				CommandPath = btnName.Replace(" ", "").Replace("+", ""),
				IsIncluded = false,
				RequiredLicenseType = LicenseType.Trial,
				Description = "This item is not selectable from the UI, at this moment it is only a container for other Items/Features",
#if (REVIT2024 || REVIT2025 || REVIT2026)
				Style = Style.None
#endif
			};
		}
	}
}
