/*
 * Renders signature text into a PNG data URI with Skia, and turns such a URI, or a bare base64
 * string, back into a bitmap image source. Both methods return null for empty input or on any
 * exception, writing the exception message to the console.
 */
using System;
using System.Text;
using FFImageLoading;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace Field.Mobile.Common.Views.Controls.Forms
{
    public class SignatureUtilities
    {
        public static string CreateSignatureImageDataFromText(string signatureText, SKTypeface typeFace, float fontSize)
        {
            if (String.IsNullOrEmpty(signatureText))
            {
                return null;
            }

            try
            {
                using (var paint = new SKPaint())
                {
                    paint.Typeface = typeFace;
                    paint.TextSize = fontSize;
                    paint.Color = SKColors.Black;

                    var textBounds = new SKRect();

                    paint.MeasureText(signatureText, ref textBounds);
                    // Equals ceil(-Left), shifting the text so its leftmost ink lands at x = 0;
                    // for example, Left = -2.3 gives 3.
                    var xText = (int)Math.Ceiling(textBounds.Width - (textBounds.Left + textBounds.Width));
                    // Equals ceil(-Top); Top sits above the baseline and is negative, so the
                    // baseline moves down far enough for ascenders to fit. For example, Top =
                    // -14.6 gives 15.
                    var yText = (int)Math.Ceiling(textBounds.Height - (textBounds.Top + textBounds.Height));

                    // The surface is sized to the rounded-up text bounds, so the image is cropped
                    // tightly to the glyphs.
                    using (var surface = SKSurface.Create(new SKImageInfo((int)Math.Ceiling(textBounds.Width), (int)Math.Ceiling(textBounds.Height))))
                    {
                        var canvas = surface.Canvas;
                        // A transparent clear leaves only the black glyphs opaque in the PNG.
                        canvas.Clear(SKColors.Transparent);

                        canvas.DrawText(
                            signatureText,
                            xText,
                            yText,
                            paint);

                        var imageData = new StringBuilder();
                        using (var image = surface.Snapshot())
                        using (var stream = image.Encode().AsStream())
                        {
                            // The stream is rewound before its bytes are read into the base64
                            // payload.
                            stream.Seek(0, System.IO.SeekOrigin.Begin);
                            imageData.Append("data:image/png;base64,");
                            imageData.Append(Convert.ToBase64String(stream.ToByteArray()));
                        }
                        return imageData.ToString();
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Exception creating Signature Image Data: " + ex.Message);
                return null;
            }
        }

        public static SKBitmapImageSource CreateImageSource(string imageData)
        {
            if (String.IsNullOrWhiteSpace(imageData))
            {
                return null;
            }
                
            try
            {
                string base64;

                // Only the text after the first comma is decoded. For "data:image/png;base64,AAAA"
                // the comma is at index 21, leaving "AAAA".
                var i = imageData.IndexOf(',');
                if (i == -1)
                {
                    base64 = imageData;
                }
                else
                {
                    base64 = imageData.Substring(i + 1);
                }

                // Malformed base64 throws a FormatException, which the catch below turns into a
                // null result.
                byte[] byteArray = Convert.FromBase64String(base64);

                var imageSource = new SKBitmapImageSource();
                imageSource.Bitmap = SKBitmap.Decode(new System.IO.MemoryStream(byteArray));

                return imageSource;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception creating Image Source: " + ex.Message);
                return null;
            }
        }
    }
}
