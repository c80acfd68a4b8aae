using ParentsApp.Models.NonMember;

namespace ParentsApp.Services.NonMember;

/// <summary>
/// 非会員情報の取得サービスインターフェース
/// </summary>
public interface INonMemberService
{
    /// <summary>
    /// 非会員情報取得
    /// </summary>
    Task<NonMemberChildResponseDataModel> GetNonMemberAsync(NonMemberRequestModel request, string session);
}
