using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace RevitTools.PanelOpenings.Openings
{
  /// <summary>
  /// Undoes system DPI scaling for its content. At 150 % (M11 = 1.5) the content is scaled by 1 /
  /// 1.5 ≈ 0.667.
  /// </summary>
  public class DpiDecorator : Decorator
  {
    public DpiDecorator()
    {
      this.Loaded += (s, e) =>
      {
        Decorator decorator = (Decorator)s;
        var source = PresentationSource.FromVisual(decorator);
        // The presentation source is null until the element is connected to a window, so nothing
        // is changed then.
        if (source?.CompositionTarget != null)
        {
          var dpiScaleX = source.CompositionTarget.TransformToDevice.M11;
          var dpiScaleY = source.CompositionTarget.TransformToDevice.M22;

          RenderOptions.SetBitmapScalingMode(decorator, BitmapScalingMode.HighQuality);
          RenderOptions.SetEdgeMode(decorator, EdgeMode.Aliased);

          // At 100 % any existing LayoutTransform is left unchanged.
          if (dpiScaleX != 1 || dpiScaleY != 1)
          {
            decorator.LayoutTransform = new ScaleTransform(1 / dpiScaleX, 1 / dpiScaleY);
          }
        }
      };
      // Repeats the Loaded logic so that the scale is applied again whenever the size changes.
      this.SizeChanged += (s, e) =>
      {
        Decorator decorator = (Decorator)s;
        var source = PresentationSource.FromVisual(decorator);
        if (source?.CompositionTarget != null)
        {
          var dpiScaleX = source.CompositionTarget.TransformToDevice.M11;
          var dpiScaleY = source.CompositionTarget.TransformToDevice.M22;

          RenderOptions.SetBitmapScalingMode(decorator, BitmapScalingMode.HighQuality);
          RenderOptions.SetEdgeMode(decorator, EdgeMode.Aliased);

          if (dpiScaleX != 1 || dpiScaleY != 1)
          {
            decorator.LayoutTransform = new ScaleTransform(1 / dpiScaleX, 1 / dpiScaleY);
          }
        }
      };
    }
  }
}
