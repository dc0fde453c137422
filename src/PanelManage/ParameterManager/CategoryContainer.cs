using Autodesk.Revit.DB;
using RevitTools.Common.ExtensionMethods;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Checklist row for one category. IsChecked starts as AllowsBoundParameters and raises no
    /// change notification.
    /// </summary>
    public class CategoryContainer
  {
    private bool _IsChecked;
    public Category Category;

    public string Name { get; set; }

    public bool IsChecked {
      get {
                return _IsChecked;
            }
      set {
                _IsChecked = value;
            }
    }

    /// <summary>
    /// A null category throws at Name and is only logged, leaving Name null and IsChecked false.
    /// </summary>
    public CategoryContainer(Category category)
    {
      try
      {
      this.Category = category;
      this.Name = category.Name;
      this.IsChecked = category.AllowsBoundParameters;
      }
      catch (Exception ex)
            {
                Debug.WriteLine("CLASS:" + GetType().Name + "  Method:ActionCategory " + ex.Message);
            }
        }
    }
}
