using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Converters.JsonConvert;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 受講スタイル区分（styleCode）
    /// 表示名は TypeEnum.ChallengeType / ChallengeTaking の表示名と同じ。
    /// </summary>
    [JsonConverter(typeof(CodeTypeJsonConverter<StyleType>))]
    public class StyleType : ICodeType<StyleType>
    {
        /// <summary>
        /// 進研ゼミ系の講座に付く関連タグ
        /// </summary>
        private const string ZemiTag = "ZM_ALL";

        // 受講講座（TypeEnum.ChallengeType）
        public static readonly StyleType KodomoChallenge = new StyleType("01", "こどもちゃれんじ");
        public static readonly StyleType SChallenge = new StyleType("02", "小学講座-チャレンジ", ZemiTag);
        public static readonly StyleType SChallengeTouch = new StyleType("03", "小学講座-チャレンジタッチ", ZemiTag);
        public static readonly StyleType SChallengeBoth = new StyleType("04", "小学講座-チャレンジ・タッチ両方", ZemiTag);
        public static readonly StyleType COriginal = new StyleType("05", "中学講座-オリジナルスタイル", ZemiTag);
        public static readonly StyleType CHybrid = new StyleType("06", "中学講座-ハイブリッドスタイル", ZemiTag);
        public static readonly StyleType CKcombined = new StyleType("07", "中学講座-中高一貫スタイル", ZemiTag);
        public static readonly StyleType KBasic = new StyleType("08", "高校講座", ZemiTag);

        /// <summary>
        /// 受講していない
        /// </summary>
        public static readonly StyleType NotTaken = new StyleType("00", "受講していない");

        /// <summary>
        /// 未選択(-1)
        /// </summary>
        public static readonly StyleType NotSelected = new StyleType("-1", Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT);

        private static readonly StyleType[] values =
        {
            KodomoChallenge,
            SChallenge, SChallengeTouch, SChallengeBoth,
            COriginal, CHybrid, CKcombined,
            KBasic,
            NotTaken,
            NotSelected
        };

        private StyleType(string value, string name, params string[] relationTags)
        {
            Value = value;
            Name = name;
            RelationTags = relationTags;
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
        /// 関連タグ（進研ゼミ系の講座は "ZM_ALL"）
        /// </summary>
        public IList<string> RelationTags { get; }

        /// <summary>
        /// 全スタイル（未受講・未選択を含む）
        /// </summary>
        public static IEnumerable<StyleType> Values => values;

        /// <summary>
        /// 全スタイルを配列で返す
        /// </summary>
        public static StyleType[] GetValues() => values.ToArray();

        /// <summary>
        /// 区分値から取得する。該当がなければ null
        /// </summary>
        public static StyleType Find(string value) => values.FirstOrDefault(x => x.Value == value);

        /// <summary>
        /// 表示名から取得する。該当がなければ null
        /// </summary>
        public static StyleType FindByName(string name) => values.FirstOrDefault(x => x.Name == name);

        /// <summary>
        /// 小学講座のスタイル（チャレンジ・タッチ・両方）か
        /// </summary>
        public static bool IsShogakuStyle(string styleCode)
        {
            return styleCode == SChallenge.Value || styleCode == SChallengeTouch.Value || styleCode == SChallengeBoth.Value;
        }

        /// <summary>
        /// 中学講座のスタイル（オリジナル・ハイブリッド）か
        /// </summary>
        public static bool IsChugakuStyle(string styleCode)
        {
            return styleCode == COriginal.Value || styleCode == CHybrid.Value;
        }

        /// <summary>
        /// 小学講座チャレンジタッチか（null は false）
        /// </summary>
        public static bool isShogakuTouch(string styleCode)
        {
            return styleCode == SChallengeTouch.Value;
        }

        /// <summary>
        /// 区分値を返す（区分値の文字列と比較するため）
        /// </summary>
        public override string ToString() => Value;
    }
}
