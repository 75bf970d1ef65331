// Stands in for the SkiaSharp.Views.Forms package: SKBitmapImageSource, an image source holding an
// SKBitmap of the real SkiaSharp.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKBitmapImageSource : ImageSource
    {
        public static readonly BindableProperty BitmapProperty = BindableProperty.Create(nameof(Bitmap), typeof(SKBitmap), typeof(SKBitmapImageSource),
            propertyChanged: (bindable, oldValue, newValue) => ((SKBitmapImageSource)bindable).OnSourceChanged());

        public SKBitmap Bitmap { get => (SKBitmap)GetValue(BitmapProperty); set => SetValue(BitmapProperty, value); }

        public override bool IsEmpty => Bitmap == null;
    }
}
