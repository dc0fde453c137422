using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Autodesk.Revit.DB;
using Path = System.IO.Path;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Interakční logika pro SetFiles_Form.xaml
    /// </summary>
    public partial class SetFiles_Form : Window
    {

        /// <summary>
        /// ObservableCollection, so documents added after init still appear in the bound list
        /// boxes.
        /// </summary>
        public ObservableCollection<SelectDoc> docsMEP =  new ObservableCollection<SelectDoc>();
        public ObservableCollection<SelectDoc> docsArch = new ObservableCollection<SelectDoc>();

        public Document document = null;

        /// <summary>
        /// Needs a subscriber before OK is clicked, because it is invoked directly. The window does
        /// not close itself on OK.
        /// </summary>
        public event EventHandler onOK;

        public SetFiles_Form()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Call after construction. It binds both lists and sets every caption.
        /// </summary>
        public void init()
        {
            this.lbMEP.ItemsSource = this.docsMEP;
            this.lbArch.ItemsSource = this.docsArch;

            this.lblMEP.Content = Strings.MEP_hlaseni + " " + Strings.soubory + ":";
            this.lblArch.Content = Strings.ARC_hlaseni + " " + Strings.soubory + ":";
            this.btnOK.Content = Strings.Ok;
            this.btnStorno.Content = Strings.Storno;
            this.Title = "IXSATO Revit - " + Strings.PrepinaniSouboru;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.onOK(null, null);
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
