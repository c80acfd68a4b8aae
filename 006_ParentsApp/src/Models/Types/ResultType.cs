namespace ParentsApp.Models.Types
{
    /// <summary>
    /// SMS・メール認証コードの発行・検証結果
    /// </summary>
    public class ResultType
    {
        /// <summary>
        /// 無効（発行・検証できなかった）
        /// </summary>
        public static readonly ResultType Invalid = new ResultType("0");

        /// <summary>
        /// 有効（発行・検証できた）
        /// </summary>
        public static readonly ResultType Valid = new ResultType("1");

        /// <summary>
        /// ロック（回数上限に達した）
        /// </summary>
        public static readonly ResultType Locked = new ResultType("2");

        private ResultType(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }
    }
}
