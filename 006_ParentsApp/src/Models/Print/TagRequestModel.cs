using System.Collections.ObjectModel;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Models.Print
{
    /// <summary>
    /// タグ削除画面への遷移パラメータ。
    /// </summary>
    public class TagRequestModel
    {
        /// <summary>遷移元のViewModel</summary>
        public ViewModelBase PreviousViewModel { get; set; }

        /// <summary>遷移元で編集中のタグ一覧</summary>
        public ObservableCollection<TagModel> Tags { get; set; }
    }
}
