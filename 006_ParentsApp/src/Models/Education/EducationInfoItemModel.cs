using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using ParentsApp.Models.Print;

namespace ParentsApp.Models.Education
{
    // 教育記事一覧表示にて使用するモデル
    public class EducationInfoItemModel
    {
        /// <summary>教育記事ID</summary>
        public int Id { get; set; }

        /// <summary>教育記事カテゴリ</summary>
        public string Cateogry { get; set; }

        /// <summary>既読フラグ</summary>
        public bool IsRead { get; set; }

        /// <summary>通知日</summary>
        public DateTime NotifyDate { get; set; }

        /// <summary>記事タイトル</summary>
        public string Title { get; set; }

        /// <summary>記事URL</summary>
        public string LinkUrl { get; set; }

        /// <summary>記事サムネイル</summary>
        public string Thumbnail { get; set; }

        /// <summary>記事タグ</summary>
        public List<TagModel> Tags { get; set; }
    }
}
