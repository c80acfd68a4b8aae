using System.Collections.Generic;

namespace ParentsApp.Common
{
    /// <summary>
    /// ハッシュタグ定義
    /// </summary>
    public static class HashTags
    {
        /// <summary>
        /// ハッシュタグ定義テーブル
        /// </summary>
        public static readonly IDictionary<string, List<string>> HASH_TAGS = new Dictionary<string, List<string>>()
        {
            {
                "https://zenvilia.jp", new List<string>()
                {
                    "#教育情報サイト"
                }
            },
            {
                "https://czemi.zenvilia.ne.jp/open/nyushi/", new List<string>()
                {
                    "#高校入試情報サイト",
                    "#高校入試",
                    "#高校受験"
                }
            }
        };
    }
}
