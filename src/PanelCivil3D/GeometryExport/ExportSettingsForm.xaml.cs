using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelCivil3D.GeometryExport;

public partial class ExportSettingsForm : Window
{
	public VM_ExportSettings VM_ExportSettings;
    public ExportSettingsForm()
    {
        InitializeComponent();
	}

	public void SetupForm()
	{
		// Needs Service.UIDocument to be set already. A fresh view model on each call resets all
		// the choices.
		VM_ExportSettings = new VM_ExportSettings(Service.UIDocument);
		DataContext = VM_ExportSettings;
	}

	private void btnConfirm_Click(object sender, RoutedEventArgs e)
	{
		// A true DialogResult makes ShowDialog return true, and only then does Command run the
		// export.
		DialogResult = true;
		Close();
	}

	private void btnClose_Click(object sender, RoutedEventArgs e)
	{
		DialogResult = false;
		Close();
	}

	private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
	{
        // Copies the view model's stored selection back into the active Revit selection, so the
        // user can see which elements are taken.
        Service.UIDocument.Selection.SetElementIds(VM_ExportSettings.Selection.GetElementIds());
		Service.UIDocument.RefreshActiveView();
	}

	private void cbCategories_DropDownClosed(object sender, EventArgs e)
	{
		VM_ExportSettings.RefreshComboText();
	}

	private void ExportForm_Closing(object sender, CancelEventArgs e)
	{
    }
}
