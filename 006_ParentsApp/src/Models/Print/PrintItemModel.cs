using System;
using System.Collections.Generic;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント1件の情報。プリント情報ファイル(printNNNNNN.json)に一覧で保存される。
    /// </summary>
    public class PrintItemModel
    {
        /// <summary>プリントID(1から採番、ローカル通知のIDにも使う)</summary>
        public int Id { get; set; }

        /// <summary>タイトル・メモ</summary>
        public string Text { get; set; }

        /// <summary>優先度(Const.PRIORITY_IMPORTANT_ON: 重要)</summary>
        public int Priority { get; set; }

        /// <summary>リマインダー設定有無</summary>
        public bool IsRemind { get; set; }

        /// <summary>リマインダー日時</summary>
        public DateTime RemindDateTime { get; set; }

        /// <summary>登録日時</summary>
        public DateTime RegisterDateTime { get; set; }

        /// <summary>対象のお子さま</summary>
        public List<PhotoChildModel> Children { get; set; }

        /// <summary>写真(先頭がメイン写真)</summary>
        public List<PhotoModel> Photos { get; set; }

        /// <summary>タグ</summary>
        public List<TagModel> Tags { get; set; }
    }
}
