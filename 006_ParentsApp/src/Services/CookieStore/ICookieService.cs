using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace ParentsApp.Services.CookieStore
{
	/// <summary>
	/// ClearAllData is synchronous and used only when data is cleared. ClearSessionCookies is
	/// awaited on logout. SetCookie's expires is in hours and defaults to 24.
	/// </summary>
	public interface ICookieService
	{
		/// <summary>
		/// 取得したURLにあるレスポンスすべて返す
		/// </summary>
		/// <param name="url">任意のURL</param>
		/// <returns>Cookie</returns>
		IEnumerable<Cookie> CurrentCookies(string url);

		/// <summary>
		/// WebViewのCookieの削除
		/// </summary>
		/// <remarks>データを消去する場合のみ対象</remarks>
		void ClearAllData();

		/// <summary>
		/// Cookieの削除
		/// </summary>
		/// <remarks>ログアウト処理時は対象</remarks>
		Task ClearSessionCookies();

		/// <summary>
		/// Cookieの指定出力
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <param name="path"></param>
		/// <param name="domain"></param>
		/// <param name="expires">クッキーの有効時間（指定がない場合デフォルトの値(24時間)で登録）</param>
		Task SetCookie(string key, string value, string path, string domain, int expires = 24);
	}
}
