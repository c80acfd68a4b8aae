using ParentsApp.Common;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// アプリ区分（applicationKubun）
    /// </summary>
    public class AppType
    {
        /// <summary>
        /// 保護者アプリ
        /// </summary>
        public static readonly AppType ParentApp = new AppType(Const.APPKUBUN_MANABI);

        private AppType(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }
    }
}
