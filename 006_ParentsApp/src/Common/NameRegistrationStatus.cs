namespace ParentsApp.Common;

/// <summary>
/// 生徒の会員登録状況（childrenRegistrationKubun）。文字列にした数値で比較する（Const.REGISTER_STATUS_* と同じ値）。
/// </summary>
public enum NameRegistrationStatus
{
    /// <summary>
    /// 会員情報連携済（Const.REGISTER_STATUS_MEMBER）
    /// </summary>
    Finished = 3
}
