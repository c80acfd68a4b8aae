using static ParentsApp.Common.TypeEnum;

namespace ParentsApp.Models;

/// <summary>
/// お子さまアンケートの回答
/// </summary>
public class EnqueteModel
{
    /// <summary>
    /// 学校区分
    /// </summary>
    public School School { get; set; }

    /// <summary>
    /// 学年
    /// </summary>
    public Grade Grade { get; set; }

    /// <summary>
    /// 受講しているか
    /// </summary>
    public bool IsTaking { get; set; }

    /// <summary>
    /// 受講状況
    /// </summary>
    public ChallengeTaking ChallengeTaking { get; set; }

    /// <summary>
    /// 受講スタイル
    /// </summary>
    public ChallengeType ChallengeType { get; set; }
}
