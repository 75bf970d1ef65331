/*
 * Provides a signature field that either captures hand-drawn strokes or renders the signer's typed
 * first and last name as a signature image, and exposes the result through a two-way bindable
 * SignatureData value. When a bound value arrives, ValuePropertyChanged copies its names into the
 * entries and, for drawn signatures, shows its stored image behind the pad as a background.
 * Finishing a stroke exports the pad with SkiaSharp, merges it with any earlier image, and stores
 * the PNG as a base64 data URI in Value.ImageData. Edits go out through PushValue, which swaps in
 * a copy of Value while the isPushingValue flag keeps the change handler from reloading the image
 * it just produced.
 */
using FFImageLoading;
using SignaturePad.Forms;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DralaRix.Forms.Converters;
using DralaRix.Forms.Helpers;
using DralaRix.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignaturePad : ContentView
    {
        /// <summary>
        /// Two-way, so every copy that PushValue assigns flows back to the binding source;
        /// ValuePropertyChanged keeps the entries, mode and background in step with whatever value
        /// arrives.
        /// </summary>
        public static BindableProperty ValueProperty = BindableProperty.Create(
            "Value",
            typeof(SignatureData),
            typeof(SignaturePad),
            new SignatureData(),
            BindingMode.TwoWay,
            propertyChanged: ValuePropertyChanged);

        public SignatureData Value
        {
            get => (SignatureData)GetValue(ValueProperty);
            set
            {
                // Writes only when the value differs, so the re-assignment at the end of
                // ValuePropertyChanged does no further work in the usual case.
                if (Value != value)
                {
                    SetValue(ValueProperty, value);
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public static BindableProperty OriginalImageSourceProperty = BindableProperty.Create(
            "OriginalImageSource",
            typeof(SKBitmapImageSource),
            typeof(SignaturePad),
            null,
            BindingMode.OneWay);

        public static BindableProperty IsGeneratedProperty = BindableProperty.Create(
                    "IsGenerated",
                    typeof(bool),
                    typeof(SignaturePad),
                    false,
                    BindingMode.OneWay);

        public bool IsGenerated
        {
            get => (bool)GetValue(IsGeneratedProperty);
            set
            {
                if (IsGenerated != value)
                {
                    SetValue(IsGeneratedProperty, value);
                    OnPropertyChanged(nameof(IsGenerated));
                }
            }
        }

        public SKBitmapImageSource OriginalImageSource
        {
            get => (SKBitmapImageSource)GetValue(OriginalImageSourceProperty);
            set
            {
                if (OriginalImageSource != value)
                {
                    SetValue(OriginalImageSourceProperty, value);
                    OnPropertyChanged(nameof(OriginalImageSource));
                }
            }
        }

        /// <summary>
        /// Scale used both when exporting the pad and when sizing the merge surface, so an
        /// uncropped export and the merge canvas have the same dimensions.
        /// </summary>
        private const float dpiAdjustment = 0.72f;

        /// <summary>
        /// Latest encoded PNG of the drawn signature, owned by this control and disposed before it
        /// is replaced or cleared; while it is null, CreateImageData falls back to
        /// OriginalImageSource.
        /// </summary>
        private Stream signatureStream = null;

        /// <summary>
        /// Set while the pad hands its own edit to the binding, so that edit is not loaded back as
        /// the earlier signature (which would merge this session's strokes in twice).
        /// </summary>
        private bool isPushingValue;

        public SignaturePad()
        {
            InitializeComponent();

            // The capture controls are visible only in drawn mode, through the negating converter,
            // and the generate controls only in generated mode; all four follow IsGenerated.
            this.captureSignature.SetBinding(StackLayout.IsVisibleProperty, new Binding(nameof(IsGenerated), converter: new BooleanNegatedConverter(), source: this));
            this.signatureIsCaptured.SetBinding(DralaRix.Forms.Style.TintedSvgImage.IsVisibleProperty, new Binding(nameof(IsGenerated), converter: new BooleanNegatedConverter(), source: this));
            this.generateSignature.SetBinding(StackLayout.IsVisibleProperty, new Binding(nameof(IsGenerated), source: this));
            this.signatureIsGenerated.SetBinding(DralaRix.Forms.Style.TintedSvgImage.IsVisibleProperty, new Binding(nameof(IsGenerated), source: this));
        }

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = bindable as SignaturePad;
            if (self != null)
            {
                // A null incoming value is replaced with an empty SignatureData, which the last
                // line stores back so Value does not stay null.
                var value = newValue as SignatureData ?? new SignatureData();

                self.IsGenerated = value.IsGenerated;
                // Changing entry text can raise the TextChanged handlers, which write the names
                // back into Value and rebuild fullName.
                self.firstNameEntry.Text = value.FirstName;
                self.lastNameEntry.Text = value.LastName;
                // Only drawn signatures arriving from outside reload the background; a generated
                // image is rendered from text, and the pad's own pushes already contain the
                // current strokes.
                if (!value.IsGenerated && !self.isPushingValue)
                {
                    self.OriginalImageSource = SignatureUtilities.CreateImageSource(value.ImageData);
                    self.signaturePad.BackgroundImage = self.OriginalImageSource;
                    // The clear label shows whenever there is an earlier image to remove, even
                    // while the pad itself has no strokes.
                    self.signaturePad.ClearLabel.IsVisible = self.OriginalImageSource != null;
                }
                self.Value = value;
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Switching modes rebuilds ImageData: generated mode renders fullName in the
            // GreatVibes font at the label's font size, while drawn mode re-encodes the last drawn
            // stream or, if there is none, the earlier image.
            IsGenerated = !IsGenerated;
            Value.IsGenerated = IsGenerated;
            if (IsGenerated)
            {
                Value.ImageData = SignatureUtilities.CreateSignatureImageDataFromText(fullName.Text, ResourceHelper.CreateFontTypeFace(FontResourcePaths.GreatVibes), (float)fullName.FontSize);
            }
            else
            {
                Value.ImageData = CreateImageData(signatureStream, OriginalImageSource);
            }
            PushValue();
        }

        private void SelectTextOnFocusEntry_FirstNameTextChanged(object sender, TextChangedEventArgs e)
        {
            Value.FirstName = e.NewTextValue;
            SetFullNameText();
        }

        private void SelectTextOnFocusEntry_LastNameTextChanged(object sender, TextChangedEventArgs e)
        {
            Value.LastName = e.NewTextValue;
            SetFullNameText();
        }

        private void SignatureCleared(object sender, EventArgs e)
        {
            // Drops the drawn stream and the earlier background together, so CreateImageData has
            // nothing to fall back to and ImageData stays null until new strokes are completed.
            SignatureStreamDispose();
            OriginalImageSource = null;
            signaturePad.BackgroundImage = null;
            Value.ImageData = null;
            PushValue();
        }

        private async void SignatureComplete(object sender, EventArgs e)
        {
            // A blank pad leaves the existing ImageData untouched.
            if (signaturePad.IsBlank) { return; }

            SignatureStreamDispose();

            var bitmaps = await GetSignatureBitmaps();

            // Two bitmaps mean new strokes plus the earlier image and are merged onto one canvas;
            // a single bitmap is encoded as is; with none, signatureStream stays null and
            // CreateImageData decides from OriginalImageSource.
            if (bitmaps.Count() > 1)
            {
                signatureStream = MergeSignatureImages(bitmaps);
            }
            else if (bitmaps.Count() == 1)
            {
                var image = SKImage.FromBitmap(bitmaps[0]);
                signatureStream = image.Encode().AsStream();
            }

            Value.ImageData = CreateImageData(signatureStream, OriginalImageSource);
            PushValue();
        }

        private void PushValue()
        {
            // Assigning a new copy gives the binding a different reference, so the change
            // propagates. The flag must be set before the assignment and cleared after it, so that
            // ValuePropertyChanged skips reloading ImageData as a background only for this push.
            isPushingValue = true;
            Value = new SignatureData(Value);
            isPushingValue = false;
        }

        private async Task<List<SKBitmap>> GetSignatureBitmaps()
        {
            var bitmaps = new List<SKBitmap>();
            // Cropping is on only when there is no earlier signature; otherwise the full pad is
            // exported at 0.72 scale so strokes keep their position in the merge. The earlier
            // signature is shown behind the pad as a background image and is merged separately.
            var crop = OriginalImageSource == null || OriginalImageSource.Bitmap == null;
            var imageStream = await signaturePad.GetImageStreamAsync(SignatureImageFormat.Png, Color.Black, Color.Transparent, dpiAdjustment, crop, true);

            if (imageStream != null)
            {
                imageStream.Seek(0, SeekOrigin.Begin);
                bitmaps.Add(SKBitmap.Decode(imageStream));
            }

            // The earlier image is added after the new strokes, so the merge draws it on top of
            // them.
            if (OriginalImageSource != null && OriginalImageSource.Bitmap != null)
            {
                bitmaps.Add(OriginalImageSource.Bitmap);
            }

            return bitmaps;
        }

        private Stream MergeSignatureImages(IEnumerable<SKBitmap> bitmaps)
        {
            // Example: a 400 by 200 pad canvas gives a 288 by 144 surface.
            int width = (int)(signaturePad.SignaturePadCanvas.Width * dpiAdjustment);
            int height = (int)(signaturePad.SignaturePadCanvas.Height * dpiAdjustment);

            using (var surface = SKSurface.Create(new SKImageInfo(width, height)))
            {
                var canvas = surface.Canvas;
                canvas.Clear(SKColors.Transparent);

                foreach (var bitmap in bitmaps)
                {
                    // Each bitmap is centred and clamped to the top-left edge when it is larger
                    // than the surface: a 100 by 50 image on 288 by 144 lands at left 94, top 47,
                    // while a wider one starts at 0 and is clipped on the right.
                    float left = (width - bitmap.Width) / 2f;
                    if (left < 0)
                    {
                        left = 0;
                    }

                    float top = (height - bitmap.Height) / 2f;
                    if (top < 0)
                    {
                        top = 0;
                    }

                    canvas.DrawBitmap(bitmap, SKRect.Create(left, top, bitmap.Width, bitmap.Height));
                }

                using (var image = surface.Snapshot())
                using (Stream stream = image.Encode().AsStream())
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    // The encoded bytes are copied into a fresh MemoryStream, so the result stays
                    // readable after the using blocks dispose the image and the encode stream.
                    return new MemoryStream(stream.ToByteArray());
                }
            }
        }

        private static string CreateImageData(Stream stream, SKBitmapImageSource imageSource)
        {
            // With no drawn stream, the earlier image's bitmap is re-encoded as PNG; with neither,
            // ImageData becomes null.
            if (stream is null)
            {
                if (imageSource is null)
                {
                    return null;
                }
                else
                {
                    var image = SKImage.FromBitmap(imageSource.Bitmap);
                    stream = image.Encode().AsStream();
                }
            }
            // Rewinds because the same signatureStream can be read again, for example when the
            // mode is toggled back to drawn.
            stream.Seek(0, SeekOrigin.Begin);

            StringBuilder sb = new StringBuilder();
            // The result is a data URI: the PNG prefix followed by base64 of the whole stream.
            sb.Append("data:image/png;base64,");
            sb.Append(Convert.ToBase64String(stream.ToByteArray()));

            return sb.ToString();
        }

        private void SignatureStreamDispose()
        {
            if (signatureStream != null)
            {
                signatureStream.Dispose();
            }

            // Nulling after dispose makes later CreateImageData calls fall back instead of reading
            // a disposed stream.
            signatureStream = null;
        }

        private void SetFullNameText()
        {
            // Joins the names with one space and trims, so a first name with no last name gives
            // just the first name, and two missing names give an empty string.
            fullName.Text = $"{Value.FirstName ?? string.Empty} {Value.LastName ?? string.Empty}".Trim();

            // In generated mode the image is re-rendered from the new name on every text change;
            // here Value is changed in place rather than replaced through PushValue.
            if (Value.IsGenerated)
            {
                Value.ImageData = SignatureUtilities.CreateSignatureImageDataFromText(fullName.Text, ResourceHelper.CreateFontTypeFace(FontResourcePaths.GreatVibes), (float)fullName.FontSize);
            }
        }

        private static void SaveImage(Stream stream)
        {
            // GetTempFileName creates an empty file, which is deleted before the name is extended
            // with .PNG, so that CreateNew opens a file that does not yet exist. The copy starts
            // from the stream's current position.
            var file = Path.GetTempFileName();
            File.Delete(file);
            file += ".PNG";
            using (var filestream = new FileStream(file, FileMode.CreateNew, FileAccess.Write))
            {
                stream.CopyTo(filestream);
                filestream.Close();
            }
        }
    }
}
