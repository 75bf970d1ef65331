using DralaRix.Storage;
using System.IO;
using System.Threading.Tasks;
using System;
using System.Threading;

namespace Field.Mobile.Common.Services
{
	/// <summary>
	/// Builds an HTML page that shows one image as a centred, contained background, in an
	/// absolute-path form and, when a folder is given, a relative form for saving.
	/// </summary>
	public class HtmlImagePreview
	{
		/// <summary>
		/// In the meta tag below, maximum-scale=4.0 prevent's xam forms from failing, for example when max it is set to 1.0.
		/// According to apple docs and others online the style change should fix this, yet it has not resulted
		/// in better handling of the load of the webview with this maximum-scale-1.0 setting
		///    <![CDATA[style="message-text-color:black;background-color:#ffffee;background-size:cover;background-position:center;background-repeat:no-repeat;font-family:'Open Sans', sans-serif;"]]>
		///https://developer.apple.com/library/archive/documentation/AppleApplications/Reference/SafariWebContent/UsingtheViewport/UsingtheViewport.html
		///https://stackoverflow.com/questions/19720879/why-does-the-body-shrink-with-newly-assigned-viewport-in-safari-ios7-0-5s-this
		/// </summary>
		private const string ViewportMeta = @"<meta name=""viewport"" content=""width=device-width, height=device-height, initial-scale=1.0, minimum-scale=1.0, maximum-scale=4.0, user-scalable=yes""/>";

		/// <summary>
		/// The wrapper fills the viewport, and background-size contain scales the image to fit
		/// without cropping.
		/// </summary>
		private const string WrapperStyle = "<style>" +
											"#wrapper " +
											"{" +
											"width: 100%; " +
											"height: 100%; " +
											"position: absolute; " +
											"margin:auto; " +
											"top:0; " +
											"bottom:0; " +
											"left:0; " +
											"right:0; " +
											"background-size: contain; " +
											"background-position: center; " +
											"background-repeat: no-repeat;" +
											"}" +
											"</style>";

		private IFolder _htmlFolder;
		public string Html { get; }
		public string RelativeHtml { get; }

		public HtmlImagePreview(string fullImagePath, IFolder htmlFolder)
		{
			Html = BuildHtml(fullImagePath?.Replace(" ", "%20"));

			// Without a folder RelativeHtml stays null and Save would fail, because _htmlFolder is
			// only set here.
			if (htmlFolder != null)
			{
				_htmlFolder = htmlFolder;
				// The separator is appended so the folder URI counts as a directory; without it
				// MakeRelativeUri drops the last folder name. Example: "/a/html/" and
				// "/a/img/x.png" give "../img/x.png".
				RelativeHtml = BuildHtml(MakeRelativePath(_htmlFolder.Path + Path.DirectorySeparatorChar, fullImagePath));
			}
		}

		private string BuildHtml(string fullPath)
		{
			var wrapper = @"<div id=""wrapper"" style=""background-image:url(" + fullPath + @")""></div>";
			return "<html><head>" + ViewportMeta + WrapperStyle + "</head><body>" + wrapper + "</body></html>";
		}

		private string MakeRelativePath(string fromPath, string toPath)
		{
			var from = new Uri(fromPath, UriKind.Absolute);
			var to = new Uri(toPath, UriKind.Absolute);

			var relativeUri = from.MakeRelativeUri(to);
			// Unescaping decodes the URI, but spaces are kept as %20 so the unquoted CSS url stays
			// valid; forward slashes from the URI become the platform separator.
			var relativePath = Uri.UnescapeDataString(relativeUri.ToString()).Replace(" ", "%20").Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			return relativePath;
		}

		public virtual async Task<string> Save()
		{
			// GenerateUniqueName means each save creates a new file rather than overwriting an
			// earlier preview.
			var htmlFile = await _htmlFolder.CreateFileAsync("preview.html", CreationCollisionOption.GenerateUniqueName, CancellationToken.None);
			using (var fileStream = await htmlFile.OpenAsync(FileAccess.ReadWrite))
			using (var writer = new StreamWriter(fileStream))
			{
				await writer.WriteAsync(RelativeHtml);
				await writer.FlushAsync();
			}
			return htmlFile.Path;
		}
	}
}
