/*
 * Replaces the native Android entry's default background with a black rectangular outline. The
 * outline is applied only when the base renderer has created a native control.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace Field.Mobile.Droid.Renderers
{
    public class BorderedEntryRenderer : EntryRenderer
    {
        public BorderedEntryRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.Background = new Android.Graphics.Drawables.ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape())
                {
                    Paint = { Color = Xamarin.Forms.Color.Black.ToAndroid() }
                    
                };
                ((Android.Graphics.Drawables.ShapeDrawable)Control.Background).Paint.SetStyle(Paint.Style.Stroke);
            }
        }
    }
}
