// Stand-in for Mono.Android's Android.Webkit.IDownloadListener: told when a web view is asked to
// download a file rather than show it.
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/DownloadListener", DoNotGenerateAcw = true)]
	public interface IDownloadListener : IJavaObject
	{
		void OnDownloadStart (string? url, string? userAgent, string? contentDisposition, string? mimetype, long contentLength);
	}
}
