/*
 * Gives callers access to the ILoginView that a login page holds.
 */
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Application.Auth
{
    public interface ILoginPageView
    {
        ILoginView WebView { get; }
    }
}
