// Stand-in for Mono.Android's Android.Webkit.URLUtil: the file name a download is saved under, from
// the Content-Disposition filename, else the last segment of the URL's path, else "downloadfile";
// with no extension, one from the MIME type (".bin" when unknown).
using System;
using System.IO;
using System.Net.Http.Headers;
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/URLUtil", DoNotGenerateAcw = true)]
	public class URLUtil : Java.Lang.Object
	{
		public static string? GuessFileName (string? url, string? contentDisposition, string? mimeType)
		{
			string? name = null;
			if (contentDisposition != null && ContentDispositionHeaderValue.TryParse (contentDisposition, out var disposition))
				name = (disposition.FileNameStar ?? disposition.FileName)?.Trim ('"');
			if (string.IsNullOrEmpty (name) && Uri.TryCreate (url, UriKind.Absolute, out var uri))
				name = Uri.UnescapeDataString (Path.GetFileName (uri.AbsolutePath));
			if (string.IsNullOrEmpty (name))
				name = "downloadfile";
			if (!Path.HasExtension (name))
				name += mimeType switch {
					"application/pdf" => ".pdf",
					"image/jpeg" => ".jpg",
					"image/png" => ".png",
					"text/html" => ".html",
					"text/plain" => ".txt",
					_ => ".bin",
				};
			return name;
		}
	}
}
