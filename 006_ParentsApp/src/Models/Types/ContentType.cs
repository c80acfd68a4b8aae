namespace ParentsApp.Models.Types
{
    /// <summary>
    /// キャンペーン・イベントのコンテンツカテゴリ区分（contentCategoryKubun）
    /// </summary>
    public class ContentType
    {
        /// <summary>
        /// キャンペーン
        /// </summary>
        public static readonly ContentType Campaign = new ContentType("01");

        private ContentType(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }
    }
}
