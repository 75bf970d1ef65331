/*
 * Restyles the native time picker as a plain centered text field with no background, margins or
 * padding, and a bundled font at size 16.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace Field.Mobile.Droid.Renderers
{
    public class NullableTimePickerRenderer : TimePickerRenderer
    {
        public static void Init()
        {
            
        }

        public NullableTimePickerRenderer(Context context) : base(context)
        {
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);
            
            // Runs only when there was no previous element, so reusing the renderer for a new
            // element keeps the styling already applied.
            if ((e.OldElement == null))
            {
                Control.Background = null;
                // Copies the control's current layout parameters so that only the margins change.
                // The same zero-margin object is then given to both the renderer and the control.
                ViewGroup.MarginLayoutParams lp = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                lp.SetMargins(0,0,0,0);
                LayoutParameters = lp;
                Control.LayoutParameters = lp;
                Control.SetPadding(0,0,0,0);
                SetPadding(0,0,0,0);
                
                // The font is loaded from the app's assets, and Typeface.CreateFromAsset throws if
                // that file is not packaged there.
                Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "FiraSans-Regular.otf");
                Control.TextSize = 16;
                Control.TextAlignment = Android.Views.TextAlignment.Center;
            } 
        }
    }
}
