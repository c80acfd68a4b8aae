namespace ParentsApp.Models.Types
{
    /// <summary>
    /// パスワード入力ポップアップの呼び出し元（PasswordPopupRequestModel.Origin。TabIndexEnum と同じ番号）
    /// </summary>
    public enum PasswordInputPageOriginType
    {
        /// <summary>
        /// ホームのMy記事（TabIndexEnum.MyArticle）
        /// </summary>
        HomePageMyArticle = 9
    }
}
