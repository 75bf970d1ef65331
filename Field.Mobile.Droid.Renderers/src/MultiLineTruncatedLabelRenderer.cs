/*
 * Limits a label to a set number of lines, ending it with an ellipsis when the text runs longer.
 * The element is expected to be the shared multi-line truncated label. Its line limit is read when
 * the element is attached.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using Label = Xamarin.Forms.Label;

namespace Field.Mobile.Droid.Renderers
{
    public class MultiLineTruncatedLabelRenderer : Xamarin.Forms.Platform.Android.FastRenderers.LabelRenderer
    {
        public MultiLineTruncatedLabelRenderer(Context context) : base(context)
        {
        }

        [System.Obsolete]
        public MultiLineTruncatedLabelRenderer(System.IntPtr handle, JniHandleOwnership transfer)
        {
        }
        
        /// <summary>
        /// On element changed we need to set the line number limit.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            var label = (MultiLineTruncatedLabel)Element;
            if (Control != null && label != null) 
            {
                // With end truncation and a limit of 3, a five-line text shows three lines, the
                // third ending in an ellipsis.
                Control.Ellipsize = TextUtils.TruncateAt.End;
                // A minimum of one line keeps the label one line tall even when its text is empty.
                Control.SetMinLines(1);
                Control.SetMaxLines(label.MaxNumLines);
                
            }
        }
    }
}
