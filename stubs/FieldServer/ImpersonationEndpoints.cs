// Stands in for the field API's impersonation endpoints: whether the signed-in user may
// impersonate (the sign-in setting CanImpersonate, for its one user), every enterprise for the
// picker, and impersonate, which answers with the sign-in part's tokens for a contact's user name
// so that the API then answers as that user. (An enterprise's contacts, the other picker, are
// served with the enterprise lists.)
using System;
using System.Linq;
using System.Net;
using Field.DTOs;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class ImpersonationEndpoints
    {
        public static void Map(RouteGroupBuilder root, Api api)
        {
            var store = api.Store;

            root.MapGet("/canimpersonate", (HttpContext c) => api.Read(() => CanImpersonate(api, c)));
            root.MapGet("/allenterprises", () => api.Read(() => store.Enterprises.Live.ToList()));
            root.MapPost("/impersonate", async (HttpContext c) =>
            {
                var sent = await Api.Body<ImpersonateUserDto>(c);
                return api.Write(() =>
                {
                    if (!CanImpersonate(api, c))
                        return Api.Json(api.Error<AuthenticationTokenDto>(HttpStatusCode.Forbidden, "This user may not impersonate"), StatusCodes.Status403Forbidden);
                    var contact = store.Contacts.Where(x => !string.IsNullOrEmpty(x.UserName) && string.Equals(x.UserName, sent?.Username, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (contact == null)
                        return Api.Json(api.Error<AuthenticationTokenDto>(HttpStatusCode.NotFound, $"No user {sent?.Username}"), StatusCodes.Status404NotFound);
                    var tokens = api.SignIn.IssueFor(c, sent.ClientId, contact.GlobalId, contact.UserName);
                    if (tokens == null)
                        return api.BadRequest<AuthenticationTokenDto>($"Unknown client {sent.ClientId}");
                    return api.Ok(new AuthenticationTokenDto
                    {
                        AccessToken = (string)tokens["access_token"],
                        RefreshToken = (string)tokens["refresh_token"],
                        // Local time, as the app compares the expiry with its local clock.
                        AccessTokenExpiration = DateTime.Now.AddSeconds((int)tokens["expires_in"])
                    });
                });
            });
        }

        static bool CanImpersonate(Api api, HttpContext context) => api.SignIn.CanImpersonate && Api.User(context) == api.SignIn.UserId;
    }
}
