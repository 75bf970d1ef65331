/*
 * Handler signature for a keyboard hide action, taking only the sender.
 */
namespace Field.Mobile.Common.Views.Effects
{
    public delegate void KeyboardHideActionEventHandler(object sender);
}
