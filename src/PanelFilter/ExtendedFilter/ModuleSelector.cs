namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Windows.Forms;
using Autodesk.Revit.DB;

/// <summary>
/// The modules (root layouts) of the filter tree the user may choose from.
/// </summary>
public static class ModuleSelector
{
    public const string panelModuleNameByDefault = "ExtendedFilter";

    public static readonly string[] moduleNames = { panelModuleNameByDefault, "allFilterList" };
}

/// <summary>
/// A small dialog that lets the user choose the module the tree is built from.
/// </summary>
public class ExtendedFilterSelector : Form
{
    private readonly Document document;
    private readonly ListBox lbModules = new ListBox { Dock = DockStyle.Fill };

    public ExtendedFilterSelector(Document document)
    {
        this.document = document;
        Text = Localization.filter_retezec;
        lbModules.Items.AddRange(ModuleSelector.moduleNames);
        lbModules.SelectedIndex = 0;
        lbModules.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
        Button btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        Controls.Add(lbModules);
        Controls.Add(btnOk);
        AcceptButton = btnOk;
        StartPosition = FormStartPosition.CenterScreen;
    }

    /// <summary>
    /// The chosen module, or null when the dialog is closed without a choice.
    /// </summary>
    public string GetSelectedModuleName()
    {
        return ShowDialog() == DialogResult.OK ? lbModules.SelectedItem as string : null;
    }
}
