using ParentsApp.Models.Auth;
using ParentsApp.Models.ChildAuth;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ParentsApp.Services.ChildAuth;

/// <summary>
/// Child sessions are keyed by customerNumber. PopChildMemberSession returns the whole map, and the
/// other lookups and RemoveChildSession act on one child. Login takes an existing session key.
/// </summary>
public interface IChildAuthService
{
    /// <summary>
    /// 子供ログイン 
    /// </summary>
    /// <param name="request">会員こどもログイン情報</param>
    /// <param name="session">セッションキー</param>
    /// <returns>成功：true、失敗：false</returns>
    Task<bool> Login(ChildAuthRequestModel request, string session);

    /// <summary>
    /// セッションキー情報をスタックに登録する
    /// </summary>
    /// <param name="request">会員こども退会情報</param>
    void PushChildMemberSession(SessionResponseModel childMemberSession);

    /// <summary>
    /// セッションキー情報をスタックから1件取得する
    /// </summary>
    /// <param name="request">会員こども退会情報</param>
    IDictionary<string, SessionResponseModel> PopChildMemberSession();

    /// <summary>
    /// セッションキー情報のうちhttpsで始まるキーをスタックから1件取得する
    /// </summary>
    /// <param name="request">会員こども退会情報</param>
    /// <param name="https">ｈｔｔｐｓの場合はtrue,ユーザー認証キーの場合はfalse</param>
    SessionModel PopChildMemberSessionKey(string customerNumber, bool https = true);

    /// <summary>
    /// セッション情報のうち認証IDを取得する
    /// </summary>
    /// <param name="request">会員こども退会情報</param>
    string PopChildMemberSessionAuthId(string customerNumber);

    /// <summary>
    /// Session情報の削除
    /// </summary>
    void RemoveChildSession(string customerNumber);
}
