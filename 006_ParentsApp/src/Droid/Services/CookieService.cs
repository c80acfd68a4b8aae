using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.Webkit;
using ParentsApp.Services.CookieStore;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// WebViewのCookieを扱うサービス Androidの実装です。
    /// The cookies are the web views' own, in Android's CookieManager.
    /// </summary>
    public class CookieService : ICookieService
    {
        /// <summary>
        /// 取得したURLにあるCookieをすべて返す
        /// </summary>
        /// <param name="url">任意のURL</param>
        /// <returns>Cookie</returns>
        public IEnumerable<Cookie> CurrentCookies(string url)
        {
            // CookieManager gives the "name=value; name2=value2" header that the URL would send, so
            // only names and values are known; each cookie gets the URL's host as its domain.
            var header = CookieManager.Instance.GetCookie(url);
            if (string.IsNullOrEmpty(header))
            {
                return Enumerable.Empty<Cookie>();
            }

            var domain = new System.Uri(url).Host;
            return header.Split(';')
                .Select(pair => pair.Trim().Split('=', 2))
                .Select(pair => new Cookie(pair[0], pair.Length > 1 ? pair[1] : string.Empty, "/", domain))
                .ToList();
        }

        /// <summary>
        /// WebViewのCookieの削除
        /// </summary>
        public void ClearAllData()
        {
            CookieManager.Instance.RemoveAllCookies(null);
            CookieManager.Instance.Flush();
        }

        /// <summary>
        /// セッションCookieの削除
        /// </summary>
        public Task ClearSessionCookies()
        {
            CookieManager.Instance.RemoveSessionCookies(null);
            CookieManager.Instance.Flush();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Cookieの指定出力
        /// </summary>
        /// <param name="key">Cookie名</param>
        /// <param name="value">値</param>
        /// <param name="path">パス</param>
        /// <param name="domain">ドメイン</param>
        /// <param name="expires">有効時間(時間)</param>
        public Task SetCookie(string key, string value, string path, string domain, int expires = 24)
        {
            // The cookie is set for the domain's https URL; a leading dot ("Domain=.example.jp")
            // also covers its subdomains.
            var expiresDate = System.DateTime.UtcNow.AddHours(expires).ToString("R");
            var url = "https://" + domain.TrimStart('.');
            CookieManager.Instance.SetCookie(url, $"{key}={value}; path={path}; domain={domain}; expires={expiresDate}");
            CookieManager.Instance.Flush();
            return Task.CompletedTask;
        }
    }
}
