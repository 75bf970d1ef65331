using System;
using Prism.Navigation;

namespace Field.Mobile.Common.Exceptions
{
    /// <summary>
    /// A navigation parameter was missing or of another type; carries the parameters received so
    /// the log shows them.
    /// </summary>
    public class NavigationException : Exception
    {
        public NavigationException(INavigationParameters recievedNavParams, string message) : base(message)
        {
            RecievedNavParams = recievedNavParams;
        }

        public INavigationParameters RecievedNavParams { get; }
    }
}
