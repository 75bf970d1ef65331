// Stands in for the back end's PDF generation of an item ({item}/GeneratePdf); it is no report
// renderer. The answer is the message id; the PDF is a plain one-page document naming the record
// and the options chosen, kept in the blob store where its signed URL serves it, and the
// notification hub tells the user it is ready. An item the store does not know gets the error
// notice instead. When the server also listens on https, the URL is on that address, where the
// app opens a PDF bulletin's link (https on the default port).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Field.DTOs;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace FieldServer
{
    public static class Pdfs
    {
        /// <summary>
        /// record names the item, or is null when there is no such item; item names it then.
        /// </summary>
        public static async Task<IResult> Generate(Api api, HttpContext context, Notices notices, int projectId, string item, Func<string> record)
        {
            var options = await Api.Body<PdfGenerationOptionsDto>(context) ?? new PdfGenerationOptionsDto();
            return api.Write(() =>
            {
                var messageId = Guid.NewGuid();
                var name = record();
                var fileName = string.Concat((name ?? item).Where(x => !Path.GetInvalidFileNameChars().Contains(x) && x != '%' && x != '?' && x != '#')) + ".pdf";
                if (name == null)
                {
                    notices.Pdf(context, messageId, Notices.PdfErrored, fileName, null);
                    return api.Ok(messageId);
                }
                var project = api.Store.Projects.Find(projectId);
                var key = $"pdfs/{messageId}/{fileName}";
                api.Store.Blobs[key] = OnePagePdf.Document(new[]
                {
                    name,
                    $"Project: {project?.ProjectCode} {project?.ProjectDescription}",
                    $"Cover sheet: {(options.IncludeCover ? "included" : "left out")}",
                    $"Comments: {(options.IncludeComments ? "included" : "left out")}",
                    $"History: {(options.IncludeHistory ? "included" : "left out")}",
                    $"Logo: {(string.IsNullOrEmpty(options.LogoUrl) ? "none" : options.LogoUrl)}",
                    $"Generated {DateTimeOffset.UtcNow:yyyy-MM-dd HH:mm} UTC"
                });
                notices.Pdf(context, messageId, Notices.PdfSucceeded, fileName, Https(context, api.BlobSas(context, key)));
                return api.Ok(messageId);
            });
        }

        /// <summary>
        /// The URL moved to the server's https address, if it listens on one.
        /// </summary>
        static string Https(HttpContext context, string url)
        {
            var https = context.RequestServices.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()?.Addresses
                .FirstOrDefault(x => x.StartsWith(Uri.UriSchemeHttps + "://", StringComparison.OrdinalIgnoreCase));
            if (https == null)
                return url;
            var address = new Uri(https);
            return new UriBuilder(url) { Scheme = address.Scheme, Host = address.Host, Port = address.Port }.Uri.AbsoluteUri;
        }
    }
}
