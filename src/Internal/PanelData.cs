using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using System.Windows.Media;
using RevitTools.Common;
#if (REVIT2024 || REVIT2025 || REVIT2026)
using Ixsato.Licence.UI.WPF.Classes;
using System.Windows.Media.Effects;
#endif
using Ixsato.Licence.Common.Enums;
using Ixsato.Licence.Services.Common.Helpers;
using RevitTools.Properties;

namespace RevitTools.Internal
{
	public partial class PanelData
    {
        protected CreationData CreationData;
        protected string Color;
        protected string Name;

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

        public Color? TitleBackground
        {
            get
            {
                return IdentifierPalette.ToColor(Color);
            }
        }

        protected void AddStackedMenu(StackedFeatures features)
        {
            new StackedMenu(features, CreationData.ParentData).Add(CreationData.RibbonPanel);
        }

        protected void AddPushButton(FeatureData feature)
        {
            new SimpleItem(feature, CreationData.ParentData).Add(CreationData.RibbonPanel);
        }

        public virtual void Create(CreationData creationData)
        {
			CreationData = creationData;
		}

		public void SetStyle()
		{
			IEnumerable<FeatureData> features;
			if (FeatureCatalog.Current == null)
			{
				features = null;
			}
			else
			{
				features = FeatureCatalog.Current.GetFeatures();
			}
			List<FeatureData> features2 = (features is null) ? null : features.ToList();
			SetStyle(features2);
		}
    }
}
