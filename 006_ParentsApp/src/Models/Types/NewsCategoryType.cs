namespace ParentsApp.Models.Types
{
    /// <summary>
    /// お知らせのカテゴリ（NoticeCategory01～05）
    /// </summary>
    public class NewsCategoryType
    {
        /// <summary>
        /// カテゴリ01:おしらせ
        /// </summary>
        public static readonly NewsCategoryType Event = new NewsCategoryType("01", "おしらせ");

        /// <summary>
        /// カテゴリ02:キャンペーン
        /// </summary>
        public static readonly NewsCategoryType Campaign = new NewsCategoryType("02", "キャンペーン");

        /// <summary>
        /// カテゴリ03:教材
        /// </summary>
        public static readonly NewsCategoryType EducationMaterial = new NewsCategoryType("03", "教材");

        /// <summary>
        /// カテゴリ04:教室のお知らせ
        /// </summary>
        public static readonly NewsCategoryType EducationInfo = new NewsCategoryType("04", "教室のお知らせ");

        /// <summary>
        /// カテゴリ05:メンテナンス
        /// </summary>
        public static readonly NewsCategoryType Maintenance = new NewsCategoryType("05", "メンテナンス");

        private NewsCategoryType(string value, string name)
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
