namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 生徒登録区分（childrenRegistrationKubun）。文字列にした数値で比較する（Const.REGISTER_STATUS_* と同じ値）。
    /// </summary>
    public enum RegistrationStatusType
    {
        /// <summary>
        /// 会員情報連携済（Const.REGISTER_STATUS_MEMBER）
        /// </summary>
        RegisterMember = 3,

        /// <summary>
        /// 会員としての登録が済んでいる（RegisterMember と同じ）
        /// </summary>
        Onboarded = RegisterMember
    }
}
