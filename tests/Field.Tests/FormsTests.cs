/*
 * Checks question view models and controls from the forms library on their own: the required and
 * pattern rules, a Number control keeping a fraction, and how the signature pad saves. The
 * signature tests build the pad from the library's signaturePadTemplate bound to a
 * SignaturePadQuestion and lay its canvas out at 400x200. They then decode the PNG data URL that
 * the question holds after strokes are cleared or added. TestApp.Start runs before any Xamarin
 * view is built.
 */
using System;
using Field.DTOs.Forms.Values;
using DralaRix.Forms;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Questions;
using SignatureUtilities = DralaRix.Forms.Views.Controls.SignatureUtilities;
using SignaturePad.Forms;
using SkiaSharp;
using Xamarin.Forms;
using Field.Mobile.Common.Views.Controls.Forms;
using Xunit;

namespace Field.Tests
{
    /// <summary>
    /// Being in the host collection, these tests do not run in parallel with the other tests there
    /// that start the App.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class FormsTests
    {
        [Fact]
        public void RequiredQuestionNeedsAnAnswer()
        {
            var question = new TextQuestion { IsRequired = true };
            Assert.False(question.HasRequiredFields());

            question.Value = "Checked";
            Assert.True(question.HasRequiredFields());
        }

        [Fact]
        public void PassFailAnswerOfNoneCountsAsUnanswered()
        {
            // On a required question, a pass/fail value of None counts as no answer, while Fail
            // counts as answered.
            var question = new PassFailQuestion { IsRequired = true, Value = (int)PassFailTypeEnumDto.None };
            Assert.False(question.HasRequiredFields());

            question.Value = (int)PassFailTypeEnumDto.Fail;
            Assert.True(question.HasRequiredFields());
        }

        [Fact]
        public void ANumberAnswerWithAFractionKeepsItsValue()
        {
            // Starts the App before the Number control is created.
            TestApp.Start();
            var number = new Number { Value = 3.5 };

            Assert.Equal(3.5, number.Value);
        }

        [Fact]
        public void AValueThatDoesNotMatchTheQuestionsPatternIsInvalid()
        {
            // The pattern is anchored at both ends, so one letter anywhere, as in 12a, fails it
            // and only an all-digit value passes.
            var question = new TextQuestion { ValidationRegex = "^[0-9]+$", Value = "12a" };
            Assert.False(question.IsValidValue());

            question.Value = "123";
            Assert.True(question.IsValidValue());
        }

        [Fact]
        public void AfterAClearOnlyTheNewStrokesAreSaved()
        {
            // The saved 288x144 image matches the 400x200 pad at the 0.72 scale: 400 * 0.72 = 288
            // and 200 * 0.72 = 144.
            var question = new SignaturePadQuestion { Value = new SignatureData { ImageData = Png(288, 144) } };
            var pad = ShowSignature(question);

            pad.Clear();
            pad.AddStroke(new[] { new Point(10, 10), new Point(40, 20) });
            pad.AddStroke(new[] { new Point(300, 150), new Point(350, 160) });

            // After Clear, the saved image must be the same size as the pad's own export of the
            // two new strokes at the same 0.72 scale.
            var saved = SignatureUtilities.CreateImageSource(((SignatureData)question.Value).ImageData).Bitmap;
            var strokes = SKBitmap.Decode(pad.GetImageStreamAsync(SignatureImageFormat.Png, Color.Black, Color.Transparent, 0.72f, true, true).Result);
            Assert.Equal((strokes.Width, strokes.Height), (saved.Width, saved.Height));
        }

        [Fact]
        public void AStrokeAddedToASavedSignatureKeepsBothInPlace()
        {
            var question = new SignaturePadQuestion { Value = new SignatureData { ImageData = Png(288, 144) } };
            var pad = ShowSignature(question);

            pad.AddStroke(new[] { new Point(10, 10), new Point(40, 20) });

            // The pad is 400x200, saved at 0.72 scale: the stroke's middle (25, 15) is at (18, 11),
            // and the saved signature's square stays where it was.
            var saved = SignatureUtilities.CreateImageSource(((SignatureData)question.Value).ImageData).Bitmap;
            // The point (268, 124) lies inside Png's square, which spans 288 - 30 = 258 to 278
            // across and 144 - 30 = 114 to 134 down.
            Assert.Equal((288, 144), (saved.Width, saved.Height));
            Assert.NotEqual(0, saved.GetPixel(18, 11).Alpha);
            Assert.NotEqual(0, saved.GetPixel(268, 124).Alpha);
        }

        /// <summary>
        /// A transparent PNG data URL with a black square at its lower right.
        /// </summary>
        static string Png(int width, int height)
        {
            // DrawRect takes x, y, width and height, so the 20x20 square starts 30 pixels in from
            // the right and bottom edges and leaves a 10-pixel margin. For example, at 288x144 it
            // covers 258 to 278 and 114 to 134.
            using (var bitmap = new SKBitmap(width, height))
            {
                using (var canvas = new SKCanvas(bitmap))
                {
                    canvas.Clear(SKColors.Transparent);
                    canvas.DrawRect(width - 30, height - 30, 20, 20, new SKPaint { Color = SKColors.Black });
                }
                return "data:image/png;base64," + Convert.ToBase64String(SKImage.FromBitmap(bitmap).Encode().ToArray());
            }
        }

        /// <summary>
        /// The question through the forms' own signature template, with a 400x200 drawing area.
        /// </summary>
        static SignaturePadView ShowSignature(SignaturePadQuestion question)
        {
            TestApp.Start();
            // Builds the view from the signaturePadTemplate entry of the forms' resource
            // dictionary. Binding it to the question links the pad's strokes to question.Value.
            var view = (View)((DataTemplate)new ObratraFormsResourceDictionary()["signaturePadTemplate"]).CreateContent();
            view.BindingContext = question;
            var pad = (SignaturePadView)view.FindByName("signaturePad");
            // Laying out the canvas gives it the 400x200 size that the scale checks above depend
            // on.
            pad.SignaturePadCanvas.Layout(new Rectangle(0, 0, 400, 200));
            return pad;
        }
    }
}
