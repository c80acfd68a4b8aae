/*
 * Holds one comment's display state for data binding. Each property except ViolationCommentFlag
 * stores its value in a backing field and then calls the base class's RaisePropertyChanged, so
 * bound views refresh whenever a value is assigned. The flags here are bool and the like count is
 * an int, whereas the list response carries them as strings, so those values have to be converted
 * before they are assigned.
 */
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント情報クラス
    /// </summary>
    public class CommentInfoModel : ViewModelBase
    {
        /// <summary>
        /// 通報フラグ
        /// </summary>
        public string ViolationCommentFlag { get; set; }

        /// <summary>
        /// Backing field for CommentSerial; assigning the field directly skips the change
        /// notification, so code that writes it should use the property.
        /// </summary>
        private string commentSerial;
        /// <summary>
        /// コメント番号
        /// </summary>
        public string CommentSerial
        {
            get { return this.commentSerial; }
            set
            {
                this.commentSerial = value;
                // Passes the property as an expression instead of a string literal, so renaming
                // the property breaks the build rather than leaving a stale name behind.
                this.RaisePropertyChanged(() => this.CommentSerial);
            }
        }

        private string comment;
        /// <summary>
        /// コメント本文
        /// </summary>
        public string Comment
        {
            get { return this.comment; }
            set
            {
                this.comment = value;
                // Raised on every assignment, including when the new text equals the old, because
                // the setter makes no equality check.
                this.RaisePropertyChanged(() => this.Comment);
            }
        }

        private string profileName;
        /// <summary>
        /// プロフィール名
        /// </summary>
        public string ProfileName
        {
            get { return this.profileName; }
            set
            {
                this.profileName = value;
                this.RaisePropertyChanged(() => this.ProfileName);
            }
        }

        private string childInfo;
        /// <summary>
        /// 子供情報
        /// </summary>
        public string ChildInfo
        {
            get { return this.childInfo; }
            set
            {
                this.childInfo = value;
                this.RaisePropertyChanged(() => this.ChildInfo);
            }
        }

        private bool isCommentedMyself;
        /// <summary>
        /// 自分のコメント投稿フラグ
        /// </summary>
        public bool IsCommentedMyself
        {
            get { return this.isCommentedMyself; }
            set
            {
                this.isCommentedMyself = value;
                // Views bound to this flag are refreshed by this call; ViolationCommentFlag above
                // has no such call, so changes to it reach no binding.
                this.RaisePropertyChanged(() => this.IsCommentedMyself);
            }
        }

        private string commentedDateForDisplay;
        /// <summary>
        /// コメント投稿日時
        /// </summary>
        public string CommentedDateForDisplay
        {
            get { return this.commentedDateForDisplay; }
            set
            {
                this.commentedDateForDisplay = value;
                this.RaisePropertyChanged(() => this.CommentedDateForDisplay);
            }
        }

        private bool isLiked;
        /// <summary>
        /// いいね済フラグ
        /// </summary>
        public bool IsLiked
        {
            get { return this.isLiked; }
            set
            {
                this.isLiked = value;
                // Notifies only IsLiked; LikedCount is a separate property, so toggling a like and
                // updating the count take two assignments and raise two notifications.
                this.RaisePropertyChanged(() => this.IsLiked);
            }
        }

        private int likedCount;
        /// <summary>
        /// いいね数
        /// </summary>
        public int LikedCount
        {
            get { return this.likedCount; }
            set
            {
                this.likedCount = value;
                // The count is an int here, so a string such as "12" from the like response must
                // be parsed before it is assigned.
                this.RaisePropertyChanged(() => this.LikedCount);
            }
        }

        private bool isDisplayedPrefAndGrade;
        /// <summary>
        /// 都道府県と学年の表示フラグ
        /// </summary>
        public bool IsDisplayedPrefAndGrade
        {
            get { return this.isDisplayedPrefAndGrade; }
            set
            {
                this.isDisplayedPrefAndGrade = value;
                // Notifies bindings that show or hide the prefecture and grade marks.
                this.RaisePropertyChanged(() => this.IsDisplayedPrefAndGrade);
            }
        }
    }
}
