namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 認証サーバーの結果コード（resultcode）。区分値はコード名そのもの（例："AUTH0001"）で、
    /// 認証・ログアウト・セッション更新で同じ番号でも別のコードになる。
    /// </summary>
    public class AuthCodeType
    {
        // 認証（authapi）
        public static readonly AuthCodeType AUTH0001 = new AuthCodeType("AUTH0001", "認証失敗（ID・パスワード不一致）");
        public static readonly AuthCodeType AUTH0002 = new AuthCodeType("AUTH0002", "認証失敗（試行回数超過）");
        public static readonly AuthCodeType AUTH1011 = new AuthCodeType("AUTH1011", "認証エラー");
        public static readonly AuthCodeType AUTH1012 = new AuthCodeType("AUTH1012", "認証エラー");
        public static readonly AuthCodeType AUTH1013 = new AuthCodeType("AUTH1013", "認証エラー");
        public static readonly AuthCodeType AUTH1021 = new AuthCodeType("AUTH1021", "認証エラー");
        public static readonly AuthCodeType AUTH1100 = new AuthCodeType("AUTH1100", "認証エラー");

        // ログアウト（logout）
        public static readonly AuthCodeType LOGOUT1011 = new AuthCodeType("LOGOUT1011", "ログアウトエラー");
        public static readonly AuthCodeType LOGOUT1012 = new AuthCodeType("LOGOUT1012", "ログアウトエラー");
        public static readonly AuthCodeType LOGOUT1013 = new AuthCodeType("LOGOUT1013", "ログアウトエラー");
        public static readonly AuthCodeType LOGOUT1021 = new AuthCodeType("LOGOUT1021", "ログアウトエラー");
        public static readonly AuthCodeType LOGOUT1100 = new AuthCodeType("LOGOUT1100", "ログアウトエラー");

        // セッション更新（update）
        public static readonly AuthCodeType UPDATE0001 = new AuthCodeType("UPDATE0001", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE0002 = new AuthCodeType("UPDATE0002", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE0003 = new AuthCodeType("UPDATE0003", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE1011 = new AuthCodeType("UPDATE1011", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE1012 = new AuthCodeType("UPDATE1012", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE1013 = new AuthCodeType("UPDATE1013", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE1021 = new AuthCodeType("UPDATE1021", "セッション更新エラー");
        public static readonly AuthCodeType UPDATE1100 = new AuthCodeType("UPDATE1100", "セッション更新エラー");

        private AuthCodeType(string value, string name)
        {
            Value = value;
            Name = name;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string Name { get; }
    }
}
