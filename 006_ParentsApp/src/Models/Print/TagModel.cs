using System;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// タグ1件の情報。新規追加のタグは Const.ADD_PRINT_TAG_ID を持ち、保存時に採番される。
    /// </summary>
    public class TagModel
    {
        /// <summary>タグID</summary>
        public int Id { get; set; }

        /// <summary>タグ名</summary>
        public string Text { get; set; }

        /// <summary>最終使用日時</summary>
        public DateTime LastUsedDateTime { get; set; }
    }
}
