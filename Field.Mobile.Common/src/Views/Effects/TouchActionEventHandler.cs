/*
 * Handler signature for touch actions, taking sender and TouchActionEventArgs.
 */
namespace Field.Mobile.Common.Views.Effects
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
