/*
 * Frame subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class ShadowFrame : Frame
    {
        public ShadowFrame()
        {
        }
    }
}
