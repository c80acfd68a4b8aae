/*
 * Contract for fetching member info for a child's or a guardian's affiliation; both calls share
 * one request model type and take a session.
 */
using ParentsApp.Models.Member;

namespace ParentsApp.Services.Member;

public interface IMemberService
{
    /// <summary>
    /// 子所属のメンバー情報を取得
    /// </summary>
    Task<MemberChildResponseDataModel> GetMemberChildAsync(MemberRequestModel request, string session);

    /// <summary>
    /// 保護者所属のメンバー情報を取得
    /// </summary>
    Task<MemberParentResponseDataModel> GetMemberParentAsync(MemberRequestModel request, string session);
}
