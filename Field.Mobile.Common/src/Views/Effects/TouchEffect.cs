/*
 * Routing effect through which platform code raises touch events to subscribers.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Effects
{
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventHandler TouchAction;

        /// <summary>
        /// Platform effects are resolved by this group-qualified ID.
        /// </summary>
        public TouchEffect() : base("ObratraEffects.TouchEffect")
        {
        }

        public bool Capture { get; set; }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnTouchAction(Element element, TouchActionEventArgs args) => TouchAction?.Invoke(element, args);
    }
}
