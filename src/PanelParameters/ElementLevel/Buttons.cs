using RevitTools.Common;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Enabled state of the dialog controls. All start enabled; RunMainProcess disables them all.
    /// </summary>
    public class Buttons : DataContext
    {
        public bool OKBtnEnabled { get; set; } = true;

        public bool SelectionBtnEnabled { get; set; } = true;

        public bool CategoriesCbEnabled { get; set; } = true;

        public bool ParametersCbEnabled { get; set; } = true;

        public bool ParameterTbEnabled { get; set; } = true;
    }
}
