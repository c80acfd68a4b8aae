using ParentsApp.Models.Auth;

namespace ParentsApp.Services.Auth;

/// <summary>
/// Sessions are held on a stack. The Pop methods release what they return and give null when
/// nothing is held, so a caller that needs the value again must push it back. PopSessionKey
/// defaults to the https key. SsoLink is synchronous and returns auto-post HTML.
/// RequiredManualSignedInAndUpdateSession makes the same check as requiredManualSignedIn but also
/// changes the session information.
/// </summary>
public interface IAuthService
{
	/// <summary>
	/// Login(Session取得) 
	/// </summary>
	/// <param name="request">username/password,password/customerNumber</param>
	/// <remarks>初回は認証情報からのSession取得, 以後のSession取得は経由するための口</remarks>
	/// <returns>セッション取得時はtrueを返す</returns>
	Task<SessionResponseModel> Login(IDictionary<string, string> request);

	/// <summary>
	/// Logout(Session削除)  
	/// </summary>
	/// <param name="request">username/password,password/customerNumber</param>
	/// <remarks>Sessionを頭から喪失させる</remarks>
	/// <returns>セッション消失時はtrueを返す</returns>
	Task<LogoutResponseModel> Logout(IDictionary<string, string> request);

	/// <summary>
	/// Update(Session更新)  
	/// </summary>
	/// <param name="request">username/password,password/customerNumber</param>
	/// <remarks>Session持続時間の更新が主な処理</remarks>
	/// <returns>返却情報なし</returns>
	Task<SessionResponseModel> Update(IDictionary<string, string> request);

	/// <summary>
	/// ssoLink用ワンタイムキー取得  
	/// </summary>
	/// <param name="request">username/password,password/customerNumber</param>
	/// <returns>ワンタイムキー</returns>
	Task<SsoKeyResponseModel> GetOnetimeKeyAsync(IDictionary<string, string> request);

	/// <summary>
	/// ssoLinkにより、AutoPostのHTMLを生成する  
	/// </summary>
	/// <param name="request">username/password,password/customerNumber or username/password/sysid/pushToken,</param>
	/// <returns>HTML文字列</returns>
	string SsoLink(IDictionary<string, string> request);

	/// <summary>
	/// セッションキー情報をスタックに登録する
	/// </summary>
	void PushSession(SessionResponseModel sessions);

	/// <summary>
	/// セッションキー情報をスタックから1件取得する
	/// </summary>
	///<returns>セッションキー情報 or null ※取得後、保持は解除</returns> 
	SessionResponseModel PopSession();

	/// <summary>
	/// セッションキー情報のうちhttpsで始まるキーをスタックから1件取得する
	/// </summary>
	///<returns>セッションキー or null ※取得後、保持は解除</returns>  
	SessionModel PopSessionKey(bool https = true);

	/// <summary>
	/// セッションキー情報をスタックから削除する
	/// </summary>
	void ClearSessionKey();

	/// <summary>
	/// セッション情報のうち認証IDを取得する
	/// </summary>
	///<returns>認証ID </returns>  
	string PopSessionAuthId();

	/// <summary>
	/// 会員こどもの再ログインが必要であるかどうかを判定
	/// </summary>
	/// <returns>true: 必要 ／ false: 不要</returns>
	Task<bool> requiredManualSignedIn();

	/// <summary>
	/// 会員こどもの再ログインが必要であるかどうかを判定し、セッション情報を変更
	/// </summary>
	/// <returns>true: 必要 ／ false: 不要</returns>
	Task<bool> RequiredManualSignedInAndUpdateSession();
}
