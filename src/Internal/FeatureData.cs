using System.Collections.Generic;
using System.Windows.Media.Imaging;
using RevitTools.Common;
using RevitTools.TE;
using System.Linq;
using TrialExperienceFramework;
using static RevitTools.Properties.translations;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;
using System;

namespace RevitTools.Internal
{
	public partial class FeatureData : DataContext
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

		/// <summary>
		/// A free feature is always licensed; any other needs a valid licence.
		/// </summary>
		private bool Licensed()
		{
			return RequiredLicenseType == LicenseType.Free || Licensing.ShowUI();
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

		private void SetIncludedFeatures(bool isActive)
		{
			if (!(IncludedFeatures is null))
			{
				foreach (FeatureData featureData in IncludedFeatures)
				{
					featureData.IsActive = isActive && !(featureData.AnyIncludedFeatures);

					if (featureData.AnyIncludedFeatures)
					{
						featureData.SetIncludedFeatures(isActive);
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
#endif

		/// <summary>
		/// The whole days left of the trial licence the licence client holds, less the days given;
		/// none without a valid trial licence.
		/// </summary>
		public static int GetRemainingDays(int daysUsed)
		{
			Account account = Licensing.AccountManager?.ActiveAccount;
			return account?.LicenseType == LicenseType.Trial ? Math.Max(0, int.Parse(account.ExpiresIn) - daysUsed) : 0;
		}

		public IStructure GetIStructure()
		{
			return new UI.Toolbars.RibbonButton(this);
		}

		/// <summary>
		/// The button that runs the feature's command: CommandPath names the command class, Revit
		/// loads it from this assembly's file. RibbonButton sets its images.
		/// </summary>
		public ButtonData GetPushButtonData()
		{
			string _assemblyPath = typeof(FeatureData).Assembly.Location;

			var buttondata = new PushButtonData($"RTV2.{CommandPath}", 
				Localize(Text), 
				_assemblyPath, 
				CommandPath)
			{
				ToolTip = Localize(Text)
			};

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
