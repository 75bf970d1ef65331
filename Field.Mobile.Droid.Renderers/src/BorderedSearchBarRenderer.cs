/*
 * Gives the native Android search view the same black rectangular outline as the bordered entry.
 * It also keeps the query field expanded, hides the magnifying-glass icon and sets the keyboard
 * action to Done.
 */
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace Field.Mobile.Droid.Renderers
{
    public class BorderedSearchBarRenderer : SearchBarRenderer
    {
        public BorderedSearchBarRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
          
                Control.Background = new Android.Graphics.Drawables.ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape())
                {
                    Paint = { Color = Xamarin.Forms.Color.Black.ToAndroid() }

                };
                ((Android.Graphics.Drawables.ShapeDrawable)Control.Background).Paint.SetStyle(Paint.Style.Stroke);
                Control.Iconified = true;

                // Not iconified by default keeps the query field always shown instead of
                // collapsing to a search icon.
                Control.SetIconifiedByDefault(false);

                // Looks up the platform's own id for the magnifying-glass icon inside the search
                // view's layout.
                var imgSearchIcon = Context.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
      
                // Gone removes the icon's space from the layout, and clearing its drawable as well
                // leaves nothing to draw if visibility is later restored.
                Control.FindViewById(imgSearchIcon).Visibility = Android.Views.ViewStates.Gone;
                Control.FindViewById<ImageView>(imgSearchIcon).SetImageDrawable(null);
                Control.SetImeOptions(Android.Views.InputMethods.ImeAction.Done);
            }
        }
    }
}
