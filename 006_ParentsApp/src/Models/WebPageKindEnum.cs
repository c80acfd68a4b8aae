namespace ParentsApp.Models;

/// <summary>
/// Webページ種別
/// </summary>
public enum WebPageKindEnum
{
    /// <summary>
    /// 通常
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 掲示板
    /// </summary>
    CommunityBoard = 1,

    /// <summary>
    /// タイプ診断
    /// </summary>
    DiagnosisType = 2,

    /// <summary>
    /// チュートリアル
    /// </summary>
    Tutorial = 3,
}
