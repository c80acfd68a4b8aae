/*
 * Represents one choice in the comment list's sort selector: the sort kind, the label shown for it
 * and whether it is selected. Every setter stores the value and then raises a change notification,
 * so a bound list of these models updates as values change.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント一覧の並び替え用モデルクラス
    /// </summary>
    public class CommentSortModel : ViewModelBase
    {
        /// <summary>
        /// Sort kind this choice stands for; the label is stored separately and is not derived from
        /// it.
        /// </summary>
        private CommentSortStatusEnum sortType;
        /// <summary>
        /// 並び替えの種類
        /// </summary>
        public CommentSortStatusEnum SortType
        {
            get { return this.sortType; }
            set
            {
                this.sortType = value;
                this.RaisePropertyChanged(() => this.SortType);
            }
        }

        private string sortLabel;
        /// <summary>
        /// ComboBoxの名前
        /// </summary>
        public string SortLabel
        {
            get { return this.sortLabel; }
            set
            {
                this.sortLabel = value;
                this.RaisePropertyChanged(() => this.SortLabel);
            }
        }

        /// <summary>
        /// Selection is stored per instance, so nothing here stops several choices from being
        /// marked selected at the same time.
        /// </summary>
        private bool isSelect;
        /// <summary>
        /// ComboBoxの選択状態
        /// </summary>
        public bool IsSelect
        {
            get { return this.isSelect; }
            set
            {
                this.isSelect = value;
                // Raised even when the value is unchanged, because the setter makes no equality
                // check before notifying.
                this.RaisePropertyChanged(() => this.IsSelect);
            }
        }
    }
}
