/*
 * Renders an SVG taken from an embedded resource onto a Skia canvas, scaled to fit, rotated and
 * optionally recoloured. Setting Source parses the resource into _svg and requests a redraw.
 * Changing TintColor, Padding or ImageRotation only requests a redraw. Each PaintSurface clears
 * the canvas first. If a usable picture is loaded, it then fits the picture into the view less its
 * padding, applies the rotation, and draws it through a colour filter that repaints its shape in
 * the tint.
 */
using System;
using System.IO;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace DralaRix.Forms.Style
{
    /// <summary>
    /// Draws an embedded SVG resource, scaled to the view and painted in TintColor. Source is the
    /// manifest resource name (see SVGResourcePaths); it is looked up in the loaded assembly whose
    /// name starts it. A name that no assembly holds draws nothing.
    /// </summary>
    public class TintedSvgImage : SKCanvasView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(TintedSvgImage), null, propertyChanged: OnSourceChanged);
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintedSvgImage), Color.Default, propertyChanged: OnTintChanged);
        /// <summary>
        /// Padding is in view units; OnPaintSurface converts it to canvas pixels before using it.
        /// </summary>
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(TintedSvgImage), default(Thickness), propertyChanged: OnTintChanged);
        public static readonly BindableProperty ImageRotationProperty = BindableProperty.Create(nameof(ImageRotation), typeof(double), typeof(TintedSvgImage), 0.0, propertyChanged: OnTintChanged);

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        /// <summary>
        /// Degrees, clockwise, that the drawing turns about its centre inside the view.
        /// </summary>
        public double ImageRotation
        {
            get => (double)GetValue(ImageRotationProperty);
            set => SetValue(ImageRotationProperty, value);
        }

        /// <summary>
        /// Space kept clear around the drawing inside the view.
        /// </summary>
        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        /// <summary>
        /// The parsed SVG for the current Source. It is null when Source is empty or no resource
        /// matched, and painting draws nothing while it is null.
        /// </summary>
        private SKSvg _svg;

        public TintedSvgImage()
        {
            PaintSurface += OnPaintSurface;
        }

        private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var image = (TintedSvgImage)bindable;
            // The resource is parsed here, when the property changes, so painting never opens a
            // stream.
            image._svg = LoadSvg(newValue as string);
            image.InvalidateSurface();
        }

        private static void OnTintChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TintedSvgImage)bindable).InvalidateSurface();
        }

        private static SKSvg LoadSvg(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
                return null;
            // Dynamic assemblies are left out because they do not support manifest resource
            // streams. The owner is the assembly whose name plus a dot prefixes the resource name,
            // and the longest such name wins. For example, with App and App.Forms loaded,
            // "App.Forms.Icons.a.svg" is read from App.Forms.
            var assembly = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => !x.IsDynamic && resourceName.StartsWith(x.GetName().Name + ".", StringComparison.Ordinal))
                .OrderByDescending(x => x.GetName().Name.Length)
                .FirstOrDefault();
            // No matching assembly and no such resource both give a null stream, and so a null
            // SVG.
            using (Stream stream = assembly?.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    return null;
                var svg = new SKSvg();
                svg.Load(stream);
                return svg;
            }
        }

        private void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            // A zero or negative canvas size would make the scale infinite or negative, so such
            // SVGs are skipped after clearing.
            if (_svg?.Picture == null || _svg.CanvasSize.Width <= 0 || _svg.CanvasSize.Height <= 0)
                return;

            // Scaled to fit inside the view less its padding, keeping the drawing's proportions.
            float pixels = Width > 0 ? (float)(e.Info.Width / Width) : 1f;
            // pixels is canvas pixels per view unit: a view 100 units wide drawn on 300 pixels
            // gives 3. With padding 10 on every side (20 units each way, so 60 pixels) and a 24×24
            // SVG, scale = min(240/24, 240/24) = 10. When the padding exceeds the view, the scale
            // clamps to 0.
            float scale = Math.Max(0f, Math.Min((e.Info.Width - (float)Padding.HorizontalThickness * pixels) / _svg.CanvasSize.Width, (e.Info.Height - (float)Padding.VerticalThickness * pixels) / _svg.CanvasSize.Height));
            // The scale is applied first, then the rotation, which pivots on the centre of the
            // scaled drawing rather than the centre of the view.
            var matrix = SKMatrix.CreateScale(scale, scale).PostConcat(SKMatrix.CreateRotationDegrees((float)ImageRotation, _svg.CanvasSize.Width * scale / 2, _svg.CanvasSize.Height * scale / 2));
            using (var paint = new SKPaint())
            {
                // Color.Default means no tint, so the SVG keeps its own colours. SrcIn keeps the
                // picture's coverage and takes the colour from the tint, so a black icon with a
                // red tint comes out red in the same shape. Components run from 0 to 1 and are
                // scaled to bytes.
                if (TintColor != Color.Default)
                    paint.ColorFilter = SKColorFilter.CreateBlendMode(new SKColor((byte)(TintColor.R * 255), (byte)(TintColor.G * 255), (byte)(TintColor.B * 255), (byte)(TintColor.A * 255)), SKBlendMode.SrcIn);
                // The origin moves to the padded corner before the matrix applies, so scaling and
                // rotation both happen relative to that corner.
                canvas.Translate((float)Padding.Left * pixels, (float)Padding.Top * pixels);
                canvas.DrawPicture(_svg.Picture, ref matrix, paint);
            }
        }
    }
}
