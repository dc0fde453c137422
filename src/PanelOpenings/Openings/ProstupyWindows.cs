using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RevitTools.BIMBI;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// A list of keys the user ticks several of; SelectedItem gives them all (none: null).
    /// </summary>
    public class MultiSelectComboBox : ListBox
    {
        public MultiSelectComboBox()
        {
            SelectionMode = SelectionMode.Multiple;
        }

        public new object SelectedItem => SelectedItems.Count == 0 ? null : SelectedItems;
    }

    /// <summary>
    /// The update of the pane: checks every placed opening against the model.
    /// </summary>
    public class Update_Form : Window
    {
        private readonly Prostupy_Form parentForm;

        public Update_Form(Prostupy_Form parentForm)
        {
            this.parentForm = parentForm;
        }

        public void btnUpdateDbf_Click(object sender, RoutedEventArgs e)
        {
            CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.FindChangedGeometry });
        }
    }

    /// <summary>
    /// The openings that no longer fit the model (IsInvalid).
    /// </summary>
    public class ChybyForm : Window
    {
        public ChybyForm()
        {
            ListBox list = new ListBox() { DisplayMemberPath = nameof(ProstupDetail.CutObjectName) };
            list.ItemsSource = ProstupsList.list.Where(pd => pd.IsInvalid).ToList();
            Content = list;
            Width = 400;
            Height = 300;
        }
    }
}
