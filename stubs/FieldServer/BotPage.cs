// Stands in for the daily log assistant (bot), a web app of its own that the field API serves at
// v4.1/bot and the app's bot page loads in a web view: a plain page that says so. The web view
// loads it without a token (the app hands its token to the page's scripts afterwards), so it is
// answered before the API's sign-in check.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace FieldServer
{
    public static class BotPage
    {
        const string Html = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Daily log assistant</title></head>"
            + "<body><h1>Daily log assistant</h1><p>This page stands in for the daily log assistant, a web app that the field API "
            + "serves here. The assistant is another program; this stand-in does not have it.</p></body></html>";

        public static void Map(WebApplication app)
        {
            app.Use(async (context, next) =>
            {
                // The app formats the version with the current culture, so "v4,1/bot" is this page too.
                var path = context.Request.Path.Value;
                if (HttpMethods.IsGet(context.Request.Method) && (path == Program.ApiPrefix + "/bot" || path == "/v4,1/bot"))
                {
                    context.Response.ContentType = "text/html; charset=utf-8";
                    await context.Response.WriteAsync(Html);
                    return;
                }
                await next();
            });
        }
    }
}
