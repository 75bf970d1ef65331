/*
 * Label subtype whose constructor adds nothing beyond the base Label.
 */
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class RichTextLabel : Label
    {
        public RichTextLabel()
        {

        }
    }
}
