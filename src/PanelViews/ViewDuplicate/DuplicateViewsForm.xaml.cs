using System.Linq;
using System.Windows;

namespace RevitTools.PanelViews.ViewDuplicate
{
    public partial class DuplicateViewsForm : Window
    {
        public DuplicateViewsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window is modeless, so the duplication waits for Revit's API context.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            VM_DuplicateViews viewModel = (VM_DuplicateViews)DataContext;
            // Everything is read from the view model now, because the registered action runs after
            // this window has closed.
            var views = viewModel.GetCheckedViews().Select(v => v.View).ToList();
            var option = viewModel.GetDuplicateType();
            int copyCount = viewModel.GetCopyCount();
            string prefix = viewModel.Prefix, sufix = viewModel.Sufix;
            Internal.RevitTools.Instance.RegisterAction(() => Tools.DuplicateViews(Service.Document, views, option, copyCount, prefix, sufix));
            Close();
        }

        /// <summary>
        /// Closing here registers nothing, so no views are duplicated.
        /// </summary>
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
