// Stand-in for Mono.Android's Android.Webkit.CookieManager: the cookies of the app's web views,
// kept in memory per domain and path. SetCookie takes a Set-Cookie value; GetCookie gives the
// "name=value; ..." header for a URL. A cookie with no expiry is a session cookie.
using System;
using System.Linq;
using System.Net;
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/CookieManager", DoNotGenerateAcw = true)]
	public class CookieManager : Java.Lang.Object
	{
		CookieContainer cookies = new CookieContainer ();

		CookieManager ()
		{
		}

		public static CookieManager Instance { get; } = new CookieManager ();

		public virtual void SetCookie (string? url, string? value)
		{
			if (url == null || value == null)
				return;
			try {
				lock (this)
					cookies.SetCookies (new Uri (url), value);
			} catch (Exception) {
				// As on Android, a cookie that does not fit the URL is dropped.
			}
		}

		public virtual string? GetCookie (string? url)
		{
			if (!Uri.TryCreate (url, UriKind.Absolute, out var uri))
				return null;
			lock (this) {
				var header = cookies.GetCookieHeader (uri);
				return header.Length == 0 ? null : header;
			}
		}

		public virtual void RemoveAllCookies (IValueCallback? callback)
		{
			lock (this)
				cookies = new CookieContainer ();
			callback?.OnReceiveValue (new Java.Lang.Boolean (true));
		}

		public virtual void RemoveSessionCookies (IValueCallback? callback)
		{
			lock (this)
				foreach (var cookie in cookies.GetAllCookies ().Where (c => c.Expires == DateTime.MinValue))
					cookie.Expired = true;
			callback?.OnReceiveValue (new Java.Lang.Boolean (true));
		}

		public virtual void Flush ()
		{
		}
	}
}
