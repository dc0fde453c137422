using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelCivil3D.GeometryExport;

/// <summary>
/// View model behind ExportSettingsForm. Every flag is stored by name through the base
/// GetValue/SetValue, and each setter raises change notification.
/// </summary>
public class VM_ExportSettings : DataContext
{
    public List<CategoryContainer> Items
    {
        get
        {
            return Dataset.AllowedCategories;
        }
    }

    public Selection Selection;

    public bool AllInActualViewChecked
    {
        get { return GetValue("AllInActualViewChecked"); }
        set
        {
            SetValue("AllInActualViewChecked", value);
            OnPropertyChanged();
        }
    }

    public bool OnlySelectedElementsChecked
    {
        get { return GetValue("OnlySelectedElementsChecked"); }
        set
        {
            SetValue("OnlySelectedElementsChecked", value);
            OnPropertyChanged();
        }
    }

    public bool OnlySelectedCategoriesChecked
    {
        get { return GetValue("OnlySelectedCategoriesChecked"); }
        set
        {
            SetValue("OnlySelectedCategoriesChecked", value);
            OnPropertyChanged();
        }
    }

    public bool IsSelectionButtonEnabled
    {
        get { return GetValue("IsSelectionButtonEnabled"); }
        set
        {
            SetValue("IsSelectionButtonEnabled", value);
            OnPropertyChanged();
        }
    }

    public bool IsCategoryComboBoxEnabled
    {
        get { return GetValue("IsCategoryComboBoxEnabled"); }
        set
        {
            SetValue("IsCategoryComboBoxEnabled", value);
            OnPropertyChanged();
        }
    }


    public string ComboText
    {
        get { return GetValue("ComboText"); }
        set
        {
            SetValue("ComboText", value);
            OnPropertyChanged();
        }
    }


    public VM_ExportSettings(UIDocument uiDocument)
    {
        Selection = new Selection(uiDocument);
        InitializeProperties(uiDocument);
    }

    /// <summary>
    /// AllInActualViewChecked and OnlySelectedCategoriesChecked can both start true because they
    /// sit in different radio groups ("Scope" and "Elements"). When the document already has a
    /// selection, element mode replaces category mode and the selection button is enabled.
    /// </summary>
    private void InitializeProperties(UIDocument uiDocument)
    {
        AllInActualViewChecked = true;
        IsCategoryComboBoxEnabled = false;
        OnlySelectedCategoriesChecked = true;
        OnlySelectedElementsChecked = false;

        if (uiDocument.Selection.GetElementIds().Count > 0)
        {
            Selection = new Selection(uiDocument);
            uiDocument.Selection.SetElementIds(Selection.GetElementIds());
            uiDocument.RefreshActiveView();
            OnlySelectedElementsChecked = true;
            IsCategoryComboBoxEnabled = false;
            OnlySelectedCategoriesChecked = false;
            IsSelectionButtonEnabled = true;
        }
    }

    private string GetCheckedItems()
    {
        StringBuilder builder = new StringBuilder();

        // Element mode takes precedence over category mode. The count is put into SelectedCount by
        // plain replacement of "{0}".
        if (OnlySelectedElementsChecked && Selection != null)
           return Localization.SelectedCount.Replace("{0}", Selection.Count.ToString());

        if (OnlySelectedCategoriesChecked && Items != null)
        {
            foreach (CategoryContainer item in Items)
            {
                // Each name is followed by ", ", so two checked items give "A, B, ".
                if (item.Checked)
                    builder.Append(item.Name + ", ");
            }

            return builder.ToString();
        }

        // Returned when neither mode is on, or when the chosen mode has no data.
        return string.Empty;
    }

    public void RefreshComboText()
    {
        ComboText = GetCheckedItems();
    }

    /// <summary>
    /// Gives the category ids of the checked items only, resolved in Service.Document.
    /// </summary>
    public List<ElementId> GetElements()
    {
        return Items
                .Where(i => i.Checked)
                .ToList()
                .GetCategories(Service.Document);
    }

    /// <summary>
    /// Element mode is used only when OnlySelectedElementsChecked is set, otherwise Category. View
    /// scope is used only when AllInActualViewChecked is set, otherwise Document.
    /// </summary>
    public ExportOption GetExportOption()
    {
        return new ExportOption(
            OnlySelectedElementsChecked ? PropertyElements.Elements : PropertyElements.Category,
            AllInActualViewChecked ? PropertyView.View : PropertyView.Document);
    }
}
