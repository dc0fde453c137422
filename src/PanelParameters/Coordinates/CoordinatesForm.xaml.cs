using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Autodesk.Revit.DB;

using static RevitTools.PanelParameters.Coordinates.ActiveContext;
namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public partial class CoordinatesForm
{
    /// <summary>
    /// Null until SetupForm runs.
    /// </summary>
    public VM_Coordinates VM_Coordinates;

    /// <summary>
    /// The elements picked with the select-from-view button; null until a pick succeeds.
    /// </summary>
    public ElementCollection SelectedElements;

    static CoordinatesForm()
    {
        LicenseManager.Validate(typeof(CoordinatesForm));
    }

    public CoordinatesForm()
    {
        InitializeComponent();
    }

    public void SetupForm()
    {
        VM_Coordinates = new VM_Coordinates();
    }

    void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
        // Confirm selection
        DialogResult = true;
        Close();
    }

    void btnStorno_Click(object sender, RoutedEventArgs e)
    {
        // Cancel the selection
        DialogResult = null;
        Close();
    }

    /// <summary>
    /// A successful pick becomes the active Revit selection and the elements the command works on,
    /// and confirms the dialog; a cancelled or empty pick sets DialogResult to false.
    /// </summary>
    void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
        List<ElementId> selectedElements = new List<ElementId>();
        // select new elements from view
        if (Utils.GetSelectionButton(ref selectedElements))
        {
            // The collection is passed directly, since it is already an ICollection<ElementId>.
            ElementCollection elementCollection = new ElementCollection(selectedElements);

            // Highlight selected elements
            ActiveUIDocument.Selection.SetElementIds(elementCollection);
            SelectedElements = elementCollection;
            DialogResult = true;
        }
        else DialogResult = false;

        Close();
    }

}
