/*
 * Converts typed signature text into a PNG data URI and turns such a string back into an image
 * source for SkiaSharp Forms views. The first method measures the text, draws it in black on a
 * transparent surface sized to its bounds, and base64-encodes a PNG snapshot. The second drops any
 * prefix up to the first comma and decodes the rest. Both return null on empty input or on any
 * exception, logging the message to the console.
 */
using System;
using System.IO;
using System.Text;

using SkiaSharp;
using SkiaSharp.Views.Forms;

using FFImageLoading;

namespace DralaRix.Forms.Views.Controls {
    public class SignatureUtilities {
        public static string CreateSignatureImageDataFromText (string signatureText, SKTypeface typeFace, float fontSize) {
            if (String.IsNullOrEmpty (signatureText))
                return null;

            try {
                using (SKPaint paint = new SKPaint ()) {
                    paint.Typeface = typeFace;
                    paint.TextSize = fontSize;
                    paint.Color = SKColors.Black;

                    SKRect brushSize = new SKRect ();
                    paint.MeasureText (signatureText, ref brushSize);

                    // The surface is the measured bounds rounded up, so a width of 120.3 gives 121
                    // pixels.
                    using (SKSurface surface = SKSurface.Create (new SKImageInfo ((int)Math.Ceiling (brushSize.Width), (int)Math.Ceiling (brushSize.Height)))) {
                        SKCanvas canvas = surface.Canvas;

                        canvas.Clear (SKColors.Transparent);

                        // Both coordinates reduce to minus Left and minus Top, which moves the
                        // text bounds' top-left corner to the origin; a Top of -18 puts the
                        // baseline at y = 18.
                        canvas.DrawText (signatureText, (int)Math.Ceiling (brushSize.Width - (brushSize.Width + brushSize.Left)), (int)Math.Ceiling (brushSize.Height - (brushSize.Height + brushSize.Top)), paint);

                        StringBuilder builder = new StringBuilder ();

                        using (SKImage image = surface.Snapshot ())
                        using (Stream pngStream = image.Encode ().AsStream()) {
                            pngStream.Seek (0, SeekOrigin.Begin);
                            builder.Append ("data:image/png;base64,");
                            builder.Append (Convert.ToBase64String (pngStream.ToByteArray ()));
                        }
                        return builder.ToString ();
                    }
                }
            } catch(Exception ex) {
                System.Console.WriteLine ("Exception creating Signature Image Data: " + ex.Message);

                return null;
            }
        }

        public static SKBitmapImageSource CreateImageSource(string imageData) {
            if (String.IsNullOrWhiteSpace (imageData))
                return null;

            try {
                // Get the actual base 64 encoded data
                string base64Data;
                // For "data:image/png;base64,AAA" this keeps "AAA"; input with no comma is treated
                // as bare base64.
                int indexOfComma = imageData.IndexOf(',');
                if(indexOfComma == -1) {
                    base64Data = imageData;
                } else {
                    base64Data = imageData.Substring (indexOfComma + 1);
                }

                // Malformed base64 throws a FormatException, which is caught below and yields
                // null.
                byte[] bytes = Convert.FromBase64String (base64Data);

                return new SKBitmapImageSource {
                    Bitmap = SKBitmap.Decode(new MemoryStream(bytes))
                };
            } catch (Exception ex) {
                System.Console.WriteLine ("Exception creating Image Source: " + ex.Message);

                // Just return null
                return null;
            }
        }
    }
}
