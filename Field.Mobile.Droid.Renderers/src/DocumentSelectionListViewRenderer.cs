/*
 * Turns off both scroll bars of the native list view after every property change on the bound list
 * element. The list can still scroll but shows no bars.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Field.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Field.Mobile.Droid.Renderers
{
    public class DocumentSelectionListViewRenderer : ListViewRenderer
    {
        public DocumentSelectionListViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control == null) return;
            Control.HorizontalScrollBarEnabled = false;
            Control.VerticalScrollBarEnabled = false;
        }
    }
}
