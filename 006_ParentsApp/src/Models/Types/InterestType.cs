using System.Linq;
using ParentsApp.Common;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 興味・関心領域区分（interestTypeCode）。未選択は「00」
    /// </summary>
    public class InterestType
    {
        /// <summary>
        /// 学習・勉強
        /// </summary>
        public static readonly InterestType Study = new InterestType("01", "学習・勉強");

        /// <summary>
        /// 受験・進学
        /// </summary>
        public static readonly InterestType Exam = new InterestType("02", "受験・進学");

        /// <summary>
        /// 習い事
        /// </summary>
        public static readonly InterestType Lesson = new InterestType("03", "習い事");

        /// <summary>
        /// 生活・しつけ
        /// </summary>
        public static readonly InterestType Life = new InterestType("04", "生活・しつけ");

        /// <summary>
        /// 健康・食事
        /// </summary>
        public static readonly InterestType Health = new InterestType("05", "健康・食事");

        /// <summary>
        /// おでかけ・体験
        /// </summary>
        public static readonly InterestType Outing = new InterestType("06", "おでかけ・体験");

        /// <summary>
        /// 未選択
        /// </summary>
        public static readonly InterestType NotSelect = new InterestType("00", Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT);

        private static readonly InterestType[] values = { Study, Exam, Lesson, Life, Health, Outing };

        /// <summary>
        /// 選択肢として表示する関心領域（未選択は含まない）
        /// </summary>
        public static InterestType[] GetValues() => values.ToArray();

        private InterestType(string value, string name)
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
