using System.Collections.Generic;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// タグ検索の条件。TagIds が空で IsSearchTag が true のときはタグなしのプリントを探す。
    /// </summary>
    public class PrintSearchByTagRequestModel
    {
        /// <summary>タグで絞り込むか</summary>
        public bool IsSearchTag { get; set; }

        /// <summary>タグID(いずれかを持つプリントが対象)</summary>
        public List<int> TagIds { get; set; }

        /// <summary>優先度で絞り込むか</summary>
        public bool IsSearchPriority { get; set; }

        /// <summary>優先度</summary>
        public int Priority { get; set; }
    }
}
