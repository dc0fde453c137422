using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using RevitTools;

namespace RevitTools.PanelViews.MeasureIn3D
{
    [LicenseProvider(typeof(Licencovanie))]
    public partial class MeasureForm : Window
    {
        #region Field(s)

        public VM_Measure VM_Form;

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MeasureForm()
        {
            LicenseManager.Validate(typeof(MeasureForm));
        }

        public MeasureForm()
        {
            InitializeComponent();
        }

        #endregion Constructor(s)
        
        #region Function(s)

        /// <summary>
        /// This must run before Show so the bindings find the view model.
        /// </summary>
        public void SetupForm()
        {
            VM_Form = new VM_Measure();
            this.DataContext = VM_Form;
        }

        private void btnPickPoints_Click(object sender, RoutedEventArgs e)
        {
            MakeRequest(RequestId.PickPoints);
        }

        private void btnPickEdge_Click(object sender, RoutedEventArgs e)
        {
            MakeRequest(RequestId.PickEdge);
        }

        /// <summary>
        /// Closing the dialog ends the tool.
        /// </summary>
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Raise only queues the request. The handler runs later in Revit API context, so the
        /// result arrives after this method returns.
        /// </summary>
        private void MakeRequest(RequestId request)
        {
            Service.RequestHandler.Request.Make(request);
            Service.ExternalEvent.Raise();

        }
        #endregion Function(s)
    }
}
