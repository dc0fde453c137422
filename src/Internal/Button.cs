using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;
using Brushes = System.Windows.Media.Brushes;

namespace RevitTools.Internal;

[LicenseProvider(typeof(PayLicenseProvider))]
public class Button : IStructure
{
    /// <summary>
    ///     Parent to this button.
    /// </summary>
    protected ParentData ParentData;

    protected Autodesk.Windows.RibbonItem Item;
    protected FeatureData ItemData;

    /// <summary>
    /// Runs once per process. A failed check makes Button unusable, and with it every subclass,
    /// since their constructors chain to it.
    /// </summary>
    static Button()
    {
        LicenseManager.Validate(typeof(Button));
    }

    public string Name { get; }

    public List<IStructure> Structures => null;

    public RibbonItemData RibbonItemData { get; protected set; }

    public bool Visible
    {
        get => Item.IsVisible;
        set => Item.IsVisible = value;
    }

    public bool Enabled
    {
        get => Item.IsEnabled;
        set => Item.IsEnabled = value;
    }

    public object Image
    {
        get => Item.Image;
        set => Item.Image = value;
    }

    public object LargeImage
    {
        get => Item.LargeImage;
        set => Item.LargeImage = value;
    }

    /// <summary>
    /// Visible by default; subclasses override this to hide themselves.
    /// </summary>
    public virtual bool IsVisible => true;

    public bool IsEnabled
    {
        get => true;
        set { }
    }

    public Button(ParentData parentData)
    {
    }

    protected void SetLayout()
    {
    }

    protected void SetWatcher()
    {
    }

    protected virtual void CheckVisible()
    {
    }

    private void FeatureChanged(object sender, EventArgs e)
    {
    }

    public virtual void UpdateLocalization()
    {
    }

    public virtual void UpdateImages()
    {
    }

    public virtual void UpdateImages(IconSet iconSet)
    {
    }

    public virtual void ChangeImage(System.Windows.Media.Imaging.BitmapImage image)
    {
    }

    public void UpdateActivity(bool isActive)
    {
    }

    public void Hide(bool value)
    {
    }

    /// <summary>
    /// The base button holds no nested buttons, so a name lookup here always misses.
    /// </summary>
    public virtual Button? GetIncludedButton(string buttonName)
    {
        return null;
    }
}
