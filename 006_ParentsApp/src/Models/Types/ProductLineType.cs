using System.Linq;
using Newtonsoft.Json;
using ParentsApp.Converters.JsonConvert;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 商品ライン区分（productLineCode）
    /// </summary>
    [JsonConverter(typeof(CodeTypeJsonConverter<ProductLineType>))]
    public class ProductLineType : ICodeType<ProductLineType>
    {
        /// <summary>
        /// こどもちゃれんじ（乳幼児）
        /// </summary>
        public static readonly ProductLineType Kodomo = new ProductLineType("01", "こどもちゃれんじ");

        /// <summary>
        /// 小学講座
        /// </summary>
        public static readonly ProductLineType Shogaku = new ProductLineType("02", "小学講座");

        /// <summary>
        /// 中学講座
        /// </summary>
        public static readonly ProductLineType Chugaku = new ProductLineType("03", "中学講座");

        /// <summary>
        /// 高校講座（高卒を含む）
        /// </summary>
        public static readonly ProductLineType Koukou = new ProductLineType("04", "高校講座");

        /// <summary>
        /// 未選択（学年が未選択・不明）
        /// </summary>
        public static readonly ProductLineType NotSelect = new ProductLineType("-1", "選択しない");

        private static readonly ProductLineType[] values = { Kodomo, Shogaku, Chugaku, Koukou, NotSelect };

        private ProductLineType(string value, string name)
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

        /// <summary>
        /// 区分値から取得する。該当がなければ null
        /// </summary>
        public static ProductLineType Find(string value) => values.FirstOrDefault(x => x.Value == value);

        /// <summary>
        /// 区分値を返す（計測などで文字列として送るため）
        /// </summary>
        public override string ToString() => Value;
    }
}
