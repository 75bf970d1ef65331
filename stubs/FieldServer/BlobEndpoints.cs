// Stands in for the attachment storage of the field API: files kept in memory under a key, read
// with GET and written with the Azure Blob REST "Put Blob" request that Azure.Storage.Blobs'
// BlobClient(new Uri(sasUrl)).UploadAsync sends, answered as Azure answers it (201 with ETag and
// Last-Modified; 409 BlobAlreadyExists when If-None-Match: * meets an existing blob). Every
// address carries a signature that the API handed out; others get 403.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class BlobEndpoints
    {
        /// <summary>
        /// Under an IP host the Azure client reads the path as /account/container/blob, so the
        /// keys are "container/blob" below this account segment.
        /// </summary>
        public const string Base = "/storage";

        public static void Map(IEndpointRouteBuilder app, Api api)
        {
            app.MapGet(Base + "/{container}/{**blob}", (HttpContext context, string container, string blob) =>
            {
                var key = container + "/" + blob;
                if (!Signed(api, context, key))
                    return AzureError(context, StatusCodes.Status403Forbidden, "AuthenticationFailed");
                lock (api.Store.Gate)
                {
                    if (!api.Store.Blobs.TryGetValue(key, out var bytes))
                        return AzureError(context, StatusCodes.Status404NotFound, "BlobNotFound");
                    Stamp(context, bytes);
                    return Results.Bytes(bytes, "application/octet-stream");
                }
            });

            app.MapPut(Base + "/{container}/{**blob}", async (HttpContext context, string container, string blob) =>
            {
                var key = container + "/" + blob;
                if (!Signed(api, context, key))
                    return AzureError(context, StatusCodes.Status403Forbidden, "AuthenticationFailed");
                if (context.Request.Query.ContainsKey("comp") || context.Request.Headers["x-ms-blob-type"] != "BlockBlob")
                    return AzureError(context, StatusCodes.Status400BadRequest, "UnsupportedHeader");

                var body = new MemoryStream();
                await context.Request.Body.CopyToAsync(body);
                lock (api.Store.Gate)
                {
                    if (context.Request.Headers.IfNoneMatch == "*" && api.Store.Blobs.ContainsKey(key))
                        return AzureError(context, StatusCodes.Status409Conflict, "BlobAlreadyExists");
                    api.Store.Blobs[key] = body.ToArray();
                    Stamp(context, api.Store.Blobs[key]);
                    context.Response.Headers["Content-MD5"] = Convert.ToBase64String(MD5.HashData(api.Store.Blobs[key]));
                    context.Response.Headers["x-ms-request-server-encrypted"] = "true";
                    return Results.StatusCode(StatusCodes.Status201Created);
                }
            });
        }

        static bool Signed(Api api, HttpContext context, string key) =>
            string.Equals(context.Request.Query["sig"], api.BlobSignature(key), StringComparison.Ordinal);

        static void Stamp(HttpContext context, byte[] bytes)
        {
            context.Response.Headers["ETag"] = "\"0x" + Convert.ToHexString(SHA256.HashData(bytes), 0, 8) + "\"";
            context.Response.Headers["Last-Modified"] = DateTimeOffset.UtcNow.ToString("R");
            context.Response.Headers["x-ms-version"] = context.Request.Headers["x-ms-version"].ToString() is { Length: > 0 } version ? version : "2021-08-06";
            context.Response.Headers["x-ms-request-id"] = Guid.NewGuid().ToString();
        }

        static IResult AzureError(HttpContext context, int status, string code)
        {
            context.Response.Headers["x-ms-error-code"] = code;
            return Results.Text($"<?xml version=\"1.0\" encoding=\"utf-8\"?><Error><Code>{code}</Code><Message>{code}</Message></Error>", "application/xml", null, status);
        }
    }
}
