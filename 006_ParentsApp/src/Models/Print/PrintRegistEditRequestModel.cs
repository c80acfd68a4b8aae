using ParentsApp.ViewModels;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// プリント登録・編集画面への遷移パラメータ。
    /// </summary>
    public class PrintRegistEditRequestModel
    {
        /// <summary>
        /// 画面の状態
        /// </summary>
        public enum RequestState
        {
            /// <summary>新規登録</summary>
            Regist,

            /// <summary>編集</summary>
            Edit,
        }

        /// <summary>画面の状態</summary>
        public RequestState RegistState { get; set; }

        /// <summary>編集するプリント(編集時のみ)</summary>
        public PrintItemModel PrintItemModel { get; set; }

        /// <summary>プリント一覧</summary>
        public PrintItemsViewModel PrintItemViewModel { get; set; }

        /// <summary>遷移元のプリント詳細(編集時のみ)</summary>
        public PrintItemDetailViewModel PrintItemDetailViewModel { get; set; }
    }
}
