using ParentsApp.Models.GuardianSeqNumber;

namespace ParentsApp.Services.GuardianSeqNumber;

/// <summary>
/// 保護者番号取得サービスインターフェース
/// </summary>
public interface IGuardianSeqNumberService
{
    /// <summary>
    /// 保護者番号取得処理を行う
    /// </summary>
    Task<GuardianSeqNumberResponseDataModel> GetParentNumber(GuardianSeqNumberRequestModel request);
}
