using System.Collections.Generic;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント検索の結果。一覧画面へ遷移パラメータとして渡される。
    /// </summary>
    public class SearchPrintItemResultModel
    {
        /// <summary>成功フラグ</summary>
        public bool IsSuccess { get; set; }

        /// <summary>エラーコード</summary>
        public string ErrorCode { get; set; }

        /// <summary>検索にヒットしたプリント</summary>
        public List<PrintItemModel> ResultDetails { get; set; }
    }
}
