namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 認証サーバーの処理結果（result）
    /// </summary>
    public class AuthResultType
    {
        /// <summary>
        /// 成功
        /// </summary>
        public static readonly AuthResultType OK = new AuthResultType("OK");

        private AuthResultType(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }
    }
}
