using System.Collections.Generic;
using System.Windows.Media.Imaging;
using RevitTools.Common;
using System.Linq;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;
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

		public Style Style { get; set; }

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

		public IStructure GetIStructure()
		{
			return new UI.Toolbars.RibbonButton(this);
		}

		/// <summary>
		/// The button that runs the feature's command: CommandPath names the command class, Revit
		/// loads it from this assembly's file.
		/// </summary>
		public ButtonData GetPushButtonData()
		{
			string _assemblyPath = typeof(FeatureData).Assembly.Location;

			var buttondata = new PushButtonData($"RTV2.{CommandPath}", 
				Text, 
				_assemblyPath, 
				CommandPath)
			{
				ToolTip = ToolTip
			};

			buttondata.LongDescription = Description;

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
			};
		}
	}
}
