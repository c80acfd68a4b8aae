namespace ParentsApp.Models.Password
{
    /// <summary>
    /// パスワード入力ポップアップの呼び出し元（PasswordPopupRequestModel.Origin にそのまま入れる番号。TabIndexEnum と同じ番号）
    /// </summary>
    public static class PasswordPopupOriginEnum
    {
        /// <summary>
        /// ホームのバナー（TabIndexEnum.HomeBanner）
        /// </summary>
        public const int PhotoNews = 8;
    }
}
