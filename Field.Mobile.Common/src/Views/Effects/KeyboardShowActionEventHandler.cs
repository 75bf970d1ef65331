/*
 * Handler signature for a keyboard show action, taking sender and KeyboardShowActionEventArgs.
 */
namespace Field.Mobile.Common.Views.Effects
{
    public delegate void KeyboardShowActionEventHandler(object sender, KeyboardShowActionEventArgs args);
}
