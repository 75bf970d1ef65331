// Stands in for the SkiaSharp.Extended.Svg package: SKSvg reads an SVG document into an SKPicture of
// the real SkiaSharp. It draws the shapes icons are made of (path, rect, circle, ellipse, line,
// polyline, polygon, nested g and svg) with fill, stroke, stroke-width, fill-rule and opacity, given
// as attributes or in style, and transform (matrix, translate, scale, rotate).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        private static readonly Regex Numbers = new Regex(@"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
        private static readonly Regex Transforms = new Regex(@"(\w+)\s*\(([^)]*)\)");

        /// <summary>
        /// The drawing read last.
        /// </summary>
        public SKPicture Picture { get; private set; }

        /// <summary>
        /// The document's width and height, or its viewBox size where it gives none.
        /// </summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>
        /// Private in this stub, though the package exposes ViewBox publicly.
        /// </summary>
        private SKRect ViewBox { get; set; }

        public SKPicture Load(Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            var viewBox = Floats(Attribute(root, "viewBox"));
            ViewBox = viewBox.Length == 4 ? SKRect.Create(viewBox[0], viewBox[1], viewBox[2], viewBox[3]) : SKRect.Empty;
            CanvasSize = new SKSize(Length(root, "width", ViewBox.Width), Length(root, "height", ViewBox.Height));
            using (var recorder = new SKPictureRecorder())
            {
                var canvas = recorder.BeginRecording(SKRect.Create(CanvasSize));
                if (!ViewBox.IsEmpty)
                {
                    canvas.Scale(CanvasSize.Width / ViewBox.Width, CanvasSize.Height / ViewBox.Height);
                    canvas.Translate(-ViewBox.Left, -ViewBox.Top);
                }
                DrawChildren(canvas, root, new Style().With(root));
                Picture = recorder.EndRecording();
            }
            return Picture;
        }

        private void DrawChildren(SKCanvas canvas, XElement parent, Style style)
        {
            foreach (var element in parent.Elements())
            {
                Draw(canvas, element, style.With(element));
            }
        }

        private void Draw(SKCanvas canvas, XElement element, Style style)
        {
            canvas.Save();
            canvas.Concat(ref style.Transform);
            if (element.Name.LocalName == "g" || element.Name.LocalName == "svg")
            {
                DrawChildren(canvas, element, style);
            }
            else
            {
                using (var path = Shape(element))
                {
                    if (path != null)
                    {
                        Paint(canvas, path, style);
                    }
                }
            }
            canvas.Restore();
        }

        private static SKPath Shape(XElement element)
        {
            float Get(string name) => Length(element, name, 0);
            var path = new SKPath();
            switch (element.Name.LocalName)
            {
                case "path":
                    path.Dispose();
                    return SKPath.ParseSvgPathData(Attribute(element, "d") ?? string.Empty);
                case "rect":
                    var rect = SKRect.Create(Get("x"), Get("y"), Get("width"), Get("height"));
                    var rx = Length(element, "rx", Get("ry"));
                    var ry = Length(element, "ry", rx);
                    path.AddRoundRect(rect, rx, ry);
                    return path;
                case "circle":
                    path.AddCircle(Get("cx"), Get("cy"), Get("r"));
                    return path;
                case "ellipse":
                    path.AddOval(new SKRect(Get("cx") - Get("rx"), Get("cy") - Get("ry"), Get("cx") + Get("rx"), Get("cy") + Get("ry")));
                    return path;
                case "line":
                    path.MoveTo(Get("x1"), Get("y1"));
                    path.LineTo(Get("x2"), Get("y2"));
                    return path;
                case "polyline":
                case "polygon":
                    var values = Floats(Attribute(element, "points"));
                    var points = Enumerable.Range(0, values.Length / 2).Select(i => new SKPoint(values[2 * i], values[2 * i + 1])).ToArray();
                    path.AddPoly(points, element.Name.LocalName == "polygon");
                    return path;
                // Any other element, such as text, use or image, which the package draws, gives
                // null here, so it and everything inside it are skipped.
                default:
                    path.Dispose();
                    return null;
            }
        }

        private static void Paint(SKCanvas canvas, SKPath path, Style style)
        {
            if (style.Fill is SKColor fill)
            {
                path.FillType = style.EvenOdd ? SKPathFillType.EvenOdd : SKPathFillType.Winding;
                using (var paint = new SKPaint { Style = SKPaintStyle.Fill, Color = fill.WithAlpha((byte)(fill.Alpha * style.Opacity)), IsAntialias = true })
                {
                    canvas.DrawPath(path, paint);
                }
            }
            if (style.Stroke is SKColor stroke && style.StrokeWidth > 0)
            {
                using (var paint = new SKPaint { Style = SKPaintStyle.Stroke, Color = stroke.WithAlpha((byte)(stroke.Alpha * style.Opacity)), StrokeWidth = style.StrokeWidth, IsAntialias = true })
                {
                    canvas.DrawPath(path, paint);
                }
            }
        }

        private static string Attribute(XElement element, string name)
        {
            return element.Attribute(name)?.Value;
        }

        private static float Length(XElement element, string name, float absent)
        {
            var value = Floats(Attribute(element, name));
            return value.Length > 0 ? value[0] : absent;
        }

        private static float[] Floats(string text)
        {
            return text == null ? new float[0] : Numbers.Matches(text).Cast<Match>().Select(m => float.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
        }

        private static SKColor? Color(string text, SKColor? inherited)
        {
            text = text?.Trim();
            if (string.IsNullOrEmpty(text) || text == "inherit")
            {
                return inherited;
            }
            if (text == "none")
            {
                return null;
            }
            if (text.StartsWith("rgb", StringComparison.OrdinalIgnoreCase))
            {
                var rgb = Floats(text);
                return new SKColor((byte)rgb[0], (byte)rgb[1], (byte)rgb[2]);
            }
            if (SKColor.TryParse(text, out var color))
            {
                return color;
            }
            // A paint server such as url(#id) matches nothing here and paints black, where the
            // package fills with the referenced gradient.
            var named = typeof(SKColors).GetField(text, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return named != null ? (SKColor)named.GetValue(null) : SKColors.Black;
        }

        private static SKMatrix Transform(string text)
        {
            var matrix = SKMatrix.CreateIdentity();
            foreach (Match function in Transforms.Matches(text ?? string.Empty))
            {
                var v = Floats(function.Groups[2].Value);
                var step = SKMatrix.CreateIdentity();
                switch (function.Groups[1].Value)
                {
                    case "matrix" when v.Length == 6:
                        step = new SKMatrix(v[0], v[2], v[4], v[1], v[3], v[5], 0, 0, 1);
                        break;
                    case "translate" when v.Length > 0:
                        step = SKMatrix.CreateTranslation(v[0], v.Length > 1 ? v[1] : 0);
                        break;
                    case "scale" when v.Length > 0:
                        step = SKMatrix.CreateScale(v[0], v.Length > 1 ? v[1] : v[0]);
                        break;
                    case "rotate" when v.Length > 0:
                        step = v.Length > 2 ? SKMatrix.CreateRotationDegrees(v[0], v[1], v[2]) : SKMatrix.CreateRotationDegrees(v[0]);
                        break;
                }
                // Only matrix, translate, scale and rotate are read; skewX and skewY, which the
                // package applies, leave the step as identity here.
                matrix = matrix.PreConcat(step);
            }
            return matrix;
        }

        /// <summary>
        /// The painting an element inherits from its parents, with its own settings laid over; the
        /// transform is the element's own, as the canvas holds its parents'.
        /// </summary>
        private class Style
        {
            public SKColor? Fill = SKColors.Black;
            public SKColor? Stroke;
            public float StrokeWidth = 1;
            public bool EvenOdd;
            public float Opacity = 1;
            public SKMatrix Transform = SKMatrix.CreateIdentity();

            public Style With(XElement element)
            {
                var settings = element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
                foreach (var declaration in (Attribute(element, "style") ?? string.Empty).Split(';'))
                {
                    var parts = declaration.Split(':');
                    if (parts.Length == 2)
                    {
                        settings[parts[0].Trim()] = parts[1].Trim();
                    }
                }
                settings.TryGetValue("fill", out var fill);
                settings.TryGetValue("stroke", out var stroke);
                settings.TryGetValue("transform", out var transform);
                // Only opacity is read; fill-opacity and stroke-opacity, which the package
                // applies, are ignored in this stub.
                return new Style
                {
                    Fill = Color(fill, Fill),
                    Stroke = Color(stroke, Stroke),
                    StrokeWidth = settings.TryGetValue("stroke-width", out var width) && Floats(width).Length > 0 ? Floats(width)[0] : StrokeWidth,
                    EvenOdd = settings.TryGetValue("fill-rule", out var rule) ? rule.Trim() == "evenodd" : EvenOdd,
                    Opacity = Opacity * (settings.TryGetValue("opacity", out var opacity) && Floats(opacity).Length > 0 ? Floats(opacity)[0] : 1),
                    Transform = SKSvg.Transform(transform),
                };
            }
        }
    }
}
