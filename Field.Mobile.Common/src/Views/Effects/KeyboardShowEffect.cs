/*
 * Passes keyboard show and hide notifications through a Xamarin.Forms routing effect. Calling
 * SendKeyboardShow or SendKeyboardHide raises the matching event for subscribers, and show events
 * also carry the keyboard's width and height.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Effects
{
    public class KeyboardShowEffect : RoutingEffect
    {
        public event KeyboardShowActionEventHandler ShowAction;

        public event KeyboardHideActionEventHandler HideAction;

        /// <summary>
        /// The effect id must match the group and name the platform effect is exported under, or
        /// Xamarin.Forms resolves no platform effect.
        /// </summary>
        public KeyboardShowEffect() : base($"ObratraEffects.{nameof(KeyboardShowEffect)}")
        {
        }

        public void SendKeyboardShow(object sender, KeyboardShowActionEventArgs args)
        {
            // With no subscribers, the null-conditional invoke does nothing.
            ShowAction?.Invoke(sender, args);
        }

        public void SendKeyboardHide(object sender)
        {
            HideAction?.Invoke(sender);
        }
    }

    public class KeyboardShowActionEventArgs
    {
        public double Width { get; private set; }

        public double Height { get; private set; }

        public KeyboardShowActionEventArgs(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }
}
