using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using RevitTools;
using RevitTools.Common;

namespace RevitTools.PanelViews.MeasureIn3D
{
    [LicenseProvider(typeof(Licencovanie))]
    public class VM_Measure : DataContext
    {
        #region Property)Ies)

        public MeasurementResult MeasurementResult { get; set; }

        #endregion Property)Ies)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static VM_Measure()
        {
            LicenseManager.Validate(typeof(VM_Measure));
        }

        public VM_Measure()
        {
            InitializeProperties();
        }

        #endregion Constructor(s)

        #region Function(s)

        private void InitializeProperties()
        {
            // Starts with an empty result whose points stay null until a measurement replaces it.
            MeasurementResult = new MeasurementResult();
        }

        public void UpdateProperties(MeasurementResult result)
        { 
            // A null result from an unhandled request is stored as it is.
            MeasurementResult = result;
            NotifyPropertyChanged(nameof(MeasurementResult));
        }

        #endregion Function(s)
    }
}
