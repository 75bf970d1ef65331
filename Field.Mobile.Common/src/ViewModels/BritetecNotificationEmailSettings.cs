/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Field.Mobile.Common.ViewModels
{
    public class BritetecNotificationEmailSettings
    {

    }
}
