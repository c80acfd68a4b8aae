namespace ParentsApp.Models.Types
{
    /// <summary>
    /// WebAPI 応答ヘッダ（resHeader）の返却コード（returnCode）
    /// </summary>
    public class ResponseType
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        public static readonly ResponseType Success = new ResponseType("00", "正常終了");

        /// <summary>
        /// 警告終了
        /// </summary>
        public static readonly ResponseType WarningTermination = new ResponseType("01", "警告終了");

        /// <summary>
        /// 異常終了
        /// </summary>
        public static readonly ResponseType AbnormalTermination = new ResponseType("02", "異常終了");

        /// <summary>
        /// 致命的エラー終了
        /// </summary>
        public static readonly ResponseType CriticalTermination = new ResponseType("03", "致命的エラー終了");

        private ResponseType(string value, string name)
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
