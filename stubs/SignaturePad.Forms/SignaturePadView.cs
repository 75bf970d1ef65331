// Stands in for the Xamarin.Controls.SignaturePad.Forms package: SignaturePadView, a pad that keeps
// the strokes drawn on it, shows them over its background image, offers a Clear label, and exports
// them as an image drawn with the real SkiaSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public class SignaturePadView : Grid
    {
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(SignaturePadView), Color.Black,
            propertyChanged: (bindable, oldValue, newValue) => ((SignaturePadView)bindable).ShowStrokes());

        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SignaturePadView), 2f,
            propertyChanged: (bindable, oldValue, newValue) => ((SignaturePadView)bindable).ShowStrokes());

        public static readonly BindableProperty ClearTextProperty = BindableProperty.Create(nameof(ClearText), typeof(string), typeof(SignaturePadView), "Clear",
            propertyChanged: (bindable, oldValue, newValue) => ((SignaturePadView)bindable).ClearLabel.Text = (string)newValue);

        public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(SignaturePadView),
            propertyChanged: (bindable, oldValue, newValue) => ((SignaturePadView)bindable)._backgroundImage.Source = (ImageSource)newValue);

        private readonly List<Point[]> _strokes = new List<Point[]>();
        private readonly Image _backgroundImage = new Image { Aspect = Aspect.AspectFit };
        private readonly Image _strokesImage = new Image { Aspect = Aspect.Fill };

        public SignaturePadView()
        {
            ClearLabel = new Label { Text = ClearText, IsVisible = false, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End, Margin = new Thickness(8) };
            var clearTap = new TapGestureRecognizer();
            clearTap.Tapped += (sender, e) => Clear();
            ClearLabel.GestureRecognizers.Add(clearTap);
            Children.Add(_backgroundImage);
            Children.Add(_strokesImage);
            Children.Add(ClearLabel);
        }

        /// <summary>
        /// Raised when a finger lifts at the end of a stroke.
        /// </summary>
        public event EventHandler StrokeCompleted;

        public event EventHandler Cleared;

        public Color StrokeColor { get => (Color)GetValue(StrokeColorProperty); set => SetValue(StrokeColorProperty, value); }

        public float StrokeWidth { get => (float)GetValue(StrokeWidthProperty); set => SetValue(StrokeWidthProperty, value); }

        public string ClearText { get => (string)GetValue(ClearTextProperty); set => SetValue(ClearTextProperty, value); }

        public ImageSource BackgroundImage { get => (ImageSource)GetValue(BackgroundImageProperty); set => SetValue(BackgroundImageProperty, value); }

        public Label ClearLabel { get; }

        /// <summary>
        /// The drawing area; stroke points are in its units.
        /// </summary>
        public View SignaturePadCanvas => _strokesImage;

        /// <summary>
        /// Strokes and Points are read-only here, unlike the package, where both can also be set to
        /// load a drawing into the pad.
        /// </summary>
        public IEnumerable<IEnumerable<Point>> Strokes => _strokes.Select(stroke => stroke.AsEnumerable()).ToList();

        public IEnumerable<Point> Points => _strokes.SelectMany(stroke => stroke).ToList();

        public bool IsBlank => _strokes.Count == 0;

        /// <summary>
        /// What the pad's touch input does when a finger lifts: keeps the stroke it drew and raises
        /// StrokeCompleted.
        /// </summary>
        public void AddStroke(IEnumerable<Point> stroke)
        {
            // No touch handling exists in this stub, so a drawing reaches the pad only through
            // calls to AddStroke.
            var points = stroke?.ToArray() ?? new Point[0];
            if (points.Length == 0)
            {
                return;
            }
            _strokes.Add(points);
            ClearLabel.IsVisible = true;
            ShowStrokes();
            StrokeCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            _strokes.Clear();
            ClearLabel.IsVisible = false;
            ShowStrokes();
            Cleared?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The strokes as an image, or null when the pad is blank. With shouldCrop the image holds
        /// only the strokes' bounds, else the whole drawing area; either is scaled by scale alike
        /// on both axes, so the aspect ratio is always kept.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, Color strokeColor, Color fillColor, float scale, bool shouldCrop = true, bool keepAspectRatio = true)
        {
            // The format argument is never read and the stream is always PNG, whereas the package
            // also encodes Jpeg.
            return Task.FromResult(Render(strokeColor, fillColor, scale, shouldCrop));
        }

        private void ShowStrokes()
        {
            _strokesImage.Source = IsBlank ? null : ImageSource.FromStream(() => Render(StrokeColor, Color.Transparent, 1f, false));
        }

        private Stream Render(Color strokeColor, Color fillColor, float scale, bool shouldCrop)
        {
            if (IsBlank)
            {
                return null;
            }
            var paths = _strokes.Select(ToPath).ToList();
            var bounds = paths.Select(path => path.Bounds).Aggregate(SKRect.Union);
            bounds.Inflate(StrokeWidth / 2, StrokeWidth / 2);
            if (!shouldCrop)
            {
                bounds = new SKRect(0, 0, Math.Max((float)SignaturePadCanvas.Width, bounds.Right), Math.Max((float)SignaturePadCanvas.Height, bounds.Bottom));
            }
            var info = new SKImageInfo(Math.Max(1, (int)Math.Ceiling(bounds.Width * scale)), Math.Max(1, (int)Math.Ceiling(bounds.Height * scale)));
            using (var surface = SKSurface.Create(info))
            using (var paint = new SKPaint { Style = SKPaintStyle.Stroke, Color = ToSKColor(strokeColor), StrokeWidth = StrokeWidth, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, IsAntialias = true })
            {
                var canvas = surface.Canvas;
                canvas.Clear(ToSKColor(fillColor));
                canvas.Scale(scale);
                canvas.Translate(-bounds.Left, -bounds.Top);
                foreach (var path in paths)
                {
                    canvas.DrawPath(path, paint);
                    path.Dispose();
                }
                using (var image = surface.Snapshot())
                using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return new MemoryStream(data.ToArray());
                }
            }
        }

        private static SKPath ToPath(Point[] stroke)
        {
            var path = new SKPath();
            path.MoveTo((float)stroke[0].X, (float)stroke[0].Y);
            foreach (var point in stroke)
            {
                path.LineTo((float)point.X, (float)point.Y);
            }
            return path;
        }

        private static SKColor ToSKColor(Color color)
        {
            return color.IsDefault ? SKColors.Black : new SKColor((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }

    /// <summary>
    /// Only Png is defined here; the package's enum also has Jpeg.
    /// </summary>
    public enum SignatureImageFormat
    {
        Png
    }
}
