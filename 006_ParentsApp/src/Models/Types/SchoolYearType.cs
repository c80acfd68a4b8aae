using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Converters.JsonConvert;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 学年区分（targetGradeCode）
    /// 小学1年生～高卒は「1」～「13」（TypeEnum.SchoolYear の並び）、乳幼児0～6歳は「20」～「26」、未選択は「-1」。
    /// GetValues() は乳幼児（TypeEnum.Grade の Age0～Age5to6 の順）から始まる。
    /// </summary>
    [JsonConverter(typeof(CodeTypeJsonConverter<SchoolYearType>))]
    public class SchoolYearType : ICodeType<SchoolYearType>
    {
        // 乳幼児（TypeEnum.Grade の Age0～Age5to6）
        public static readonly SchoolYearType M0 = new SchoolYearType("20", "0歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M1 = new SchoolYearType("21", "0-1歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M2 = new SchoolYearType("22", "1-2歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M3 = new SchoolYearType("23", "2-3歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M4 = new SchoolYearType("24", "3-4歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M5 = new SchoolYearType("25", "4-5歳", TypeEnum.School.Nyuyoji);
        public static readonly SchoolYearType M6 = new SchoolYearType("26", "5-6歳", TypeEnum.School.Nyuyoji);

        // 小学生
        public static readonly SchoolYearType S1 = new SchoolYearType("1", "小学1年生", TypeEnum.School.Shougaku);
        public static readonly SchoolYearType S2 = new SchoolYearType("2", "小学2年生", TypeEnum.School.Shougaku);
        public static readonly SchoolYearType S3 = new SchoolYearType("3", "小学3年生", TypeEnum.School.Shougaku);
        public static readonly SchoolYearType S4 = new SchoolYearType("4", "小学4年生", TypeEnum.School.Shougaku);
        public static readonly SchoolYearType S5 = new SchoolYearType("5", "小学5年生", TypeEnum.School.Shougaku);
        public static readonly SchoolYearType S6 = new SchoolYearType("6", "小学6年生", TypeEnum.School.Shougaku);

        // 中学生
        public static readonly SchoolYearType C1 = new SchoolYearType("7", "中学1年生", TypeEnum.School.Chugaku);
        public static readonly SchoolYearType C2 = new SchoolYearType("8", "中学2年生", TypeEnum.School.Chugaku);
        public static readonly SchoolYearType C3 = new SchoolYearType("9", "中学3年生", TypeEnum.School.Chugaku);

        // 高校生・高卒
        public static readonly SchoolYearType K1 = new SchoolYearType("10", "高校1年生", TypeEnum.School.Koukou);
        public static readonly SchoolYearType K2 = new SchoolYearType("11", "高校2年生", TypeEnum.School.Koukou);
        public static readonly SchoolYearType K3 = new SchoolYearType("12", "高校3年生", TypeEnum.School.Koukou);
        public static readonly SchoolYearType K4 = new SchoolYearType("13", "高卒以上", TypeEnum.School.Kousotsu);

        /// <summary>
        /// 未選択(-1)
        /// </summary>
        public static readonly SchoolYearType NotSelect = new SchoolYearType("-1", Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT, null);

        /// <summary>
        /// 全学年（検索条件用。区分値が空なので学年を指定しない。Values には含まない）
        /// </summary>
        public static readonly SchoolYearType ALL = new SchoolYearType(string.Empty, "すべて", null);

        private static readonly SchoolYearType[] values =
        {
            M0, M1, M2, M3, M4, M5, M6,
            S1, S2, S3, S4, S5, S6,
            C1, C2, C3,
            K1, K2, K3, K4,
            NotSelect
        };

        private readonly TypeEnum.School? school;

        private SchoolYearType(string value, string name, TypeEnum.School? school)
        {
            Value = value;
            Name = name;
            this.school = school;
            RelationTags = school switch
            {
                TypeEnum.School.Nyuyoji => new List<string> { "M_ALL" },
                TypeEnum.School.Shougaku => new List<string> { "S_ALL" },
                TypeEnum.School.Chugaku => new List<string> { "C_ALL" },
                TypeEnum.School.Koukou or TypeEnum.School.Kousotsu => new List<string> { "K_ALL" },
                _ => new List<string>()
            };
        }

        /// <summary>
        /// 区分値
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// 関連タグ（学校種ごとの通知タグ）
        /// </summary>
        public IList<string> RelationTags { get; }

        /// <summary>
        /// 全学年（未選択を含み、ALL は含まない）
        /// </summary>
        public static IEnumerable<SchoolYearType> Values => values;

        /// <summary>
        /// 全学年を配列で返す
        /// </summary>
        public static SchoolYearType[] GetValues() => values.ToArray();

        /// <summary>
        /// 区分値から取得する。該当がなければ null
        /// </summary>
        public static SchoolYearType Find(string value) => values.FirstOrDefault(x => x.Value == value);

        /// <summary>
        /// 表示名から取得する。該当がなければ null
        /// </summary>
        public static SchoolYearType FindByName(string name) => values.FirstOrDefault(x => x.Name == name);

        /// <summary>
        /// 学年の区分値を商品ラインに変換する。学年が未選択・不明なら ProductLineType.NotSelect
        /// </summary>
        public static ProductLineType ConvertToProductLineCode(string schoolYear) => Find(schoolYear)?.school switch
        {
            TypeEnum.School.Nyuyoji => ProductLineType.Kodomo,
            TypeEnum.School.Shougaku => ProductLineType.Shogaku,
            TypeEnum.School.Chugaku => ProductLineType.Chugaku,
            TypeEnum.School.Koukou or TypeEnum.School.Kousotsu => ProductLineType.Koukou,
            _ => ProductLineType.NotSelect
        };

        /// <summary>
        /// 乳幼児（M0～M6）か
        /// </summary>
        public static bool IsInfant(string value) => Find(value)?.school == TypeEnum.School.Nyuyoji;

        /// <summary>
        /// 小学生（S1～S6）か
        /// </summary>
        public static bool IsElementarySchoolStudent(string value) => Find(value)?.school == TypeEnum.School.Shougaku;

        /// <summary>
        /// 中学生（C1～C3）か
        /// </summary>
        public static bool IsJuniorHighSchoolStudent(string value) => Find(value)?.school == TypeEnum.School.Chugaku;

        /// <summary>
        /// 高校生（K1～K3。高卒は含まない）か
        /// </summary>
        public static bool IsHighSchoolStudent(string value) => Find(value)?.school == TypeEnum.School.Koukou;

        /// <summary>
        /// 乳幼児の幅のある年齢表記から、年度内に迎える年齢だけを残す（例：「0-1歳」→「1歳」）
        /// </summary>
        public static string RemoveExtendYearString(SchoolYearType schoolYear)
        {
            return schoolYear.Name.Substring(schoolYear.Name.IndexOf('-') + 1);
        }

        /// <summary>
        /// 学年の省略名（例：「小学3年生」→「小3」）
        /// </summary>
        public static string OmittedGradeName(SchoolYearType schoolYear)
        {
            return schoolYear.Name.Replace("小学", "小").Replace("中学", "中").Replace("高校", "高").Replace("年生", string.Empty);
        }

        /// <summary>
        /// 区分値を返す（区分値の文字列と比較するため）
        /// </summary>
        public override string ToString() => Value;
    }
}
