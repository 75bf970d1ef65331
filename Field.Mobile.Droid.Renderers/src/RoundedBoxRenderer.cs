/*
 * Draws a RoundedBox on Android as a filled, anti-aliased rounded rectangle and redraws it when
 * its color or corner radius changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ElementChangedEventArgs = Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.BoxView>;

namespace Field.Mobile.Droid.Renderers
{
    public class RoundedBoxRenderer : BoxRenderer
    {
        public RoundedBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            // Clears the flag that lets Android skip drawing this view, so the Draw override runs.
            this.SetWillNotDraw(false);
            this.Invalidate();
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Color and corner radius are the element values Draw reads, so a change to either
            // forces a redraw.
            if (e.PropertyName == RoundedBox.BoxColorProperty.PropertyName ||
                e.PropertyName == RoundedBox.CornerRadiusProperty.PropertyName)
            {
                this.Invalidate();
            }
        }

        public override void Draw(Canvas canvas)
        {
            var element = Element as RoundedBox;
            var region = new Rect();
            var paint = new Paint
            {
                Color = element.BoxColor.ToAndroid(),
                AntiAlias = true
            };
            GetDrawingRect(region);

            // Scales the radius from element units to pixels by the drawing rect's pixel width per
            // element width; a 300 px rect for a width of 100 turns radius 10 into 30 px.
            var cornerRadius = (float)(region.Width() / element.Width * element.CornerRadius);
            canvas.DrawRoundRect(new RectF(region), cornerRadius, cornerRadius, paint);
        }
    }
}
