// Left out of the build with the ribbon design it belongs to (IdentifierPalette, FeatureCatalog):
// see README. The first commit's members of PanelData that need it, moved here unchanged.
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
        public Color? TitleBackground
        {
            get
            {
                return IdentifierPalette.ToColor(Color);
            }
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
