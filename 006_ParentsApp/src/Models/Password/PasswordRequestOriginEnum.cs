namespace ParentsApp.Models.Password
{
    /// <summary>
    /// パスワード入力ポップアップの呼び出し元（PasswordPopupRequestModel.Origin。TabIndexEnum と同じ番号）
    /// </summary>
    public enum PasswordRequestOriginEnum
    {
        /// <summary>
        /// 教育情報（TabIndexEnum.Education）
        /// </summary>
        Education = 1
    }
}
