using ParentsApp.ViewModels;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント詳細画面への遷移パラメータ。
    /// </summary>
    public class PrintItemDetailRequestModel
    {
        /// <summary>表示するプリント</summary>
        public PrintItemModel printItemModel { get; set; }

        /// <summary>戻り先のプリント一覧</summary>
        public PrintItemsViewModel PrintItemViewModel { get; set; }

        /// <summary>ローカル通知から開いたか</summary>
        public bool IsLocalPush { get; set; }

        /// <summary>編集済みか(戻るときに一覧を再読込する)</summary>
        public bool IsEdited { get; set; }
    }
}
