using ParentsApp.Models.FamilyLink;

namespace ParentsApp.Services.FamilyLink;

/// <summary>
/// ファミリー紐づけサービスインターフェース
/// </summary>
public interface IFamilyLinkService
{
    /// <summary>
    /// ファミリー紐づけ（未会員以外）
    /// </summary>
    Task<FamilyLinkResponseDataModel> UpdateFamilyLinkForNoneMemberAsync(FamilyLinkNonMemberRequestModel request, string session);

    /// <summary>
    /// ファミリー紐づけ（会員）
    /// </summary>
    Task<FamilyLinkResponseDataModel> UpdateFamilyLinkForMemberAsync(FamilyLinkMemberRequestModel request, string session);

    /// <summary>
    /// 家族の紐づけを解除する
    /// </summary>
    Task<bool> DeleteFamilyLinkAsync(FamilyLinkMemberRequestModel request, string session);
}
