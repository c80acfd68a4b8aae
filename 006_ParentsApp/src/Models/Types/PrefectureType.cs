using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Converters.JsonConvert;

namespace ParentsApp.Models.Types
{
    /// <summary>
    /// 都道府県区分（prefectureCode）。区分値は JIS の都道府県コード「01」～「47」、未選択は「00」。
    /// 関連タグは都道府県検索の地域区分（Const.*_AREA と同じ分け方）。
    /// </summary>
    [JsonConverter(typeof(CodeTypeJsonConverter<PrefectureType>))]
    public class PrefectureType : ICodeType<PrefectureType>
    {
        private const string HOKKAIDO_TOHOKU = "HOKKAIDO_TOHOKU";
        private const string KANTO = "KANTO";
        private const string HOKURIKU_KOSHINETSU = "HOKURIKU_KOSHINETSU";
        private const string TOKAI = "TOKAI";
        private const string KINKI = "KINKI";
        private const string CHUGOKU_SHIKOKU = "CHUGOKU_SHIKOKU";
        private const string KYUSHU_OKINAWA = "KYUSHU_OKINAWA";

        /// <summary>
        /// 未選択
        /// </summary>
        public static readonly PrefectureType NotSelect = new PrefectureType("00", Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT, null);

        // 北海道・東北
        public static readonly PrefectureType Hokkaido = new PrefectureType("01", "北海道", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Aomori = new PrefectureType("02", "青森県", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Iwate = new PrefectureType("03", "岩手県", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Miyagi = new PrefectureType("04", "宮城県", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Akita = new PrefectureType("05", "秋田県", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Yamagata = new PrefectureType("06", "山形県", HOKKAIDO_TOHOKU);
        public static readonly PrefectureType Fukushima = new PrefectureType("07", "福島県", HOKKAIDO_TOHOKU);

        // 関東
        public static readonly PrefectureType Ibaraki = new PrefectureType("08", "茨城県", KANTO);
        public static readonly PrefectureType Tochigi = new PrefectureType("09", "栃木県", KANTO);
        public static readonly PrefectureType Gunma = new PrefectureType("10", "群馬県", KANTO);
        public static readonly PrefectureType Saitama = new PrefectureType("11", "埼玉県", KANTO);
        public static readonly PrefectureType Chiba = new PrefectureType("12", "千葉県", KANTO);
        public static readonly PrefectureType Tokyo = new PrefectureType("13", "東京都", KANTO);
        public static readonly PrefectureType Kanagawa = new PrefectureType("14", "神奈川県", KANTO);

        // 北陸・甲信越
        public static readonly PrefectureType Nigata = new PrefectureType("15", "新潟県", HOKURIKU_KOSHINETSU);
        public static readonly PrefectureType Toyama = new PrefectureType("16", "富山県", HOKURIKU_KOSHINETSU);
        public static readonly PrefectureType Ishikawa = new PrefectureType("17", "石川県", HOKURIKU_KOSHINETSU);
        public static readonly PrefectureType Fukui = new PrefectureType("18", "福井県", HOKURIKU_KOSHINETSU);
        public static readonly PrefectureType Yamanashi = new PrefectureType("19", "山梨県", HOKURIKU_KOSHINETSU);
        public static readonly PrefectureType Nagano = new PrefectureType("20", "長野県", HOKURIKU_KOSHINETSU);

        // 東海
        public static readonly PrefectureType Gifu = new PrefectureType("21", "岐阜県", TOKAI);
        public static readonly PrefectureType Shizuoka = new PrefectureType("22", "静岡県", TOKAI);
        public static readonly PrefectureType Aichi = new PrefectureType("23", "愛知県", TOKAI);
        public static readonly PrefectureType Mie = new PrefectureType("24", "三重県", TOKAI);

        // 近畿
        public static readonly PrefectureType Shiga = new PrefectureType("25", "滋賀県", KINKI);
        public static readonly PrefectureType Kyoto = new PrefectureType("26", "京都府", KINKI);
        public static readonly PrefectureType Osaka = new PrefectureType("27", "大阪府", KINKI);
        public static readonly PrefectureType Hyogo = new PrefectureType("28", "兵庫県", KINKI);
        public static readonly PrefectureType Nara = new PrefectureType("29", "奈良県", KINKI);
        public static readonly PrefectureType Wakayama = new PrefectureType("30", "和歌山県", KINKI);

        // 中国・四国
        public static readonly PrefectureType Tottori = new PrefectureType("31", "鳥取県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Shimane = new PrefectureType("32", "島根県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Okayama = new PrefectureType("33", "岡山県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Hiroshima = new PrefectureType("34", "広島県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Yamaguchi = new PrefectureType("35", "山口県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Tokushima = new PrefectureType("36", "徳島県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Kagawa = new PrefectureType("37", "香川県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Ehime = new PrefectureType("38", "愛媛県", CHUGOKU_SHIKOKU);
        public static readonly PrefectureType Kochi = new PrefectureType("39", "高知県", CHUGOKU_SHIKOKU);

        // 九州・沖縄
        public static readonly PrefectureType Fukuoka = new PrefectureType("40", "福岡県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Saga = new PrefectureType("41", "佐賀県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Nagasaki = new PrefectureType("42", "長崎県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Kumamoto = new PrefectureType("43", "熊本県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Oita = new PrefectureType("44", "大分県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Miyazaki = new PrefectureType("45", "宮崎県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Kagoshima = new PrefectureType("46", "鹿児島県", KYUSHU_OKINAWA);
        public static readonly PrefectureType Okinawa = new PrefectureType("47", "沖縄県", KYUSHU_OKINAWA);

        private static readonly PrefectureType[] values =
        {
            NotSelect, Hokkaido, Aomori, Iwate, Miyagi, Akita, Yamagata, Fukushima, Ibaraki,
            Tochigi, Gunma, Saitama, Chiba, Tokyo, Kanagawa, Nigata, Toyama, Ishikawa, Fukui,
            Yamanashi, Nagano, Gifu, Shizuoka, Aichi, Mie, Shiga, Kyoto, Osaka, Hyogo, Nara,
            Wakayama, Tottori, Shimane, Okayama, Hiroshima, Yamaguchi, Tokushima, Kagawa, Ehime,
            Kochi, Fukuoka, Saga, Nagasaki, Kumamoto, Oita, Miyazaki, Kagoshima, Okinawa
        };

        private PrefectureType(string value, string name, string area)
        {
            Value = value;
            Name = name;
            RelationTags = area == null ? new List<string>() : new List<string> { area };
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
        /// 関連タグ（地域）
        /// </summary>
        public IList<string> RelationTags { get; }

        /// <summary>
        /// 全都道府県（未選択を含む）
        /// </summary>
        public static IEnumerable<PrefectureType> Values => values;

        /// <summary>
        /// 区分値から取得する。該当がなければ null
        /// </summary>
        public static PrefectureType Find(string value) => values.FirstOrDefault(x => x.Value == value);
    }
}
