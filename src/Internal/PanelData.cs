using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using System.Windows.Media;
using RevitTools.Common;
using RevitTools.Properties;

namespace RevitTools.Internal
{
	public partial class PanelData
    {
        protected CreationData CreationData;
        protected string Color;
        public string Name;
        public int ID;
        public bool Disabled;
        public bool IsPulldown;
        public string Icon;
        public object ToolTip;
        public bool Visible = true;
        public List<FeatureData> Structures = new List<FeatureData>();

        /// <summary>
        /// A panel's title is its class name's text in the panels' localization, unless it gives its own.
        /// </summary>
        public PanelData()
        {
            Name = Panels.Localization.ResourceManager.GetString(GetType().Name.Replace("Panel", ""));
        }

        public PanelData(string name, int id)
        {
            Name = name;
            ID = id;
        }

        public List<FeatureData> Items => Features ?? new List<FeatureData>();

        public List<UI.Toolbars.RibbonButton> ListFeatures => Items.Select(item => new UI.Toolbars.RibbonButton(item)).ToList();

        /// <summary>
        /// A panel is licence protected when any of its features needs more than the free licence.
        /// </summary>
        public bool LicenseProtected => Items.Any(item => item.RequiredLicenseType != LicenseType.Free);

        public virtual List<FeatureData> Features
        {
            get
            {
                return null;
            }
        }

        public string Title
        {
            get
            {
                return Name;
            }
        }

        public bool AnyAvailable
        {
            get
            {
                return !(Features is null);
            }
        }

        protected void AddStackedMenu(StackedFeatures features)
        {
            var first = new UI.Toolbars.RibbonButton(features.FirstItem).RibbonItemData;
            var second = new UI.Toolbars.RibbonButton(features.SecondItem).RibbonItemData;
            if (features.TripleMenu)
                CreationData.RibbonPanel.AddStackedItems(first, second, new UI.Toolbars.RibbonButton(features.ThirdItem).RibbonItemData);
            else
                CreationData.RibbonPanel.AddStackedItems(first, second);
        }

        protected void AddPushButton(FeatureData feature)
        {
            CreationData.RibbonPanel.AddItem(new UI.Toolbars.RibbonButton(feature).RibbonItemData);
        }

        public virtual void Create(CreationData creationData)
        {
			CreationData = creationData;
		}
    }
}
