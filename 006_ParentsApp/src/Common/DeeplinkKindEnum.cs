namespace ParentsApp.Common;

/// <summary>
/// ディープリンク種別
/// </summary>
public enum DeeplinkKindEnum
{
    /// <summary>
    /// リンクなし
    /// </summary>
    NoLink = 0,

    /// <summary>
    /// 内部リンク
    /// </summary>
    Internal = 1,

    /// <summary>
    /// 外部リンク
    /// </summary>
    External = 2
}
