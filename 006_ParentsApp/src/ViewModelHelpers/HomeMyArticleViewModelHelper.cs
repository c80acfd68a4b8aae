/*
 * Holds the paging and display rules for the user's own comments and favorites screen. It decides
 * whether more comments may be requested, within a 530-item ceiling, and until the server says
 * every record has been returned. It formats the count label with a 500+ cap and produces new
 * collections with one item removed, so bound lists are replaced rather than edited in place.
 */
using System.Collections.ObjectModel;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.FamilyKey;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    public class HomeMyArticleViewModelHelper
    {
        /// <summary>
        /// Lower bound for the response count. A response with no comments stops further loading.
        /// </summary>
        private readonly int numberOfZero = 0;

        // 30件ずつのコメント表示で、530件表示されたら終了
        private readonly int maxCommentedList = 530;

        // コメント表示件数の上限=500件
        private readonly int displayMaxComments = 500;

        public HomeMyArticleViewModelHelper()
        {
        }

        /// <summary>
        /// 自身が保護者がつけたコメント：コメントを30件読み込める条件に当てはまる場合はtrueを返却する
        /// </summary>
        /// <param name="currentListCount">現在画面に表示しているコメントリストの要素数</param>
        /// <param name="responseCommentCount">APIレスポンスしたコメントの件数</param>
        /// <param name="isReturnAll">レスポンスの全レコード返却判別</param>
        /// <returns>条件の判別結果</returns>
        public bool CheckMyCommentCanBeLoaded(int currentListCount, int responseCommentCount, string isReturnAll)
        {
            // APIから取得した件数がMax件以下になるまで再読込を繰り返す
            if (currentListCount < maxCommentedList && responseCommentCount > numberOfZero && isReturnAll != Const.RETURNED_ALL_RECORDS)
            {
                // Example: 500 shown, 30 returned and not all returned gives true. 530 shown, or 0
                // returned, gives false.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 自身が保護者がつけたコメント、未活性だったコメントフィードを活性化する：条件に当てはまる場合はtrue
        /// </summary>
        /// <param name="currentListCount">現在画面に表示しているコメントリストの要素数</param>
        /// <param name="isReturnAll">レスポンスの全レコード返却判別</param>
        /// <returns>条件の判別結果</returns>
        public bool CheckMyCommentCanContinueToLoad(int currentListCount, string isReturnAll)
        {
            // コメントフィードが活性化される条件
            // - 現在画面に表示しているコメントリストの要素数がAPIを叩いた上限の件数(530件)に達していないこと（itemTappedイベント処理のAPI上限件数を超えないため）
            // - レスポンスの全レコード返却判別が"all"ではないこと
            if (currentListCount < maxCommentedList && isReturnAll != Const.RETURNED_ALL_RECORDS)
            {
                // Unlike CheckMyCommentCanBeLoaded, this ignores the latest response size. For
                // example, 300 shown with a flag other than "all" gives true.
                return true;
            }

            return false;
        }

        /// <summary>
        /// コメントの件数ラベルの取得
        /// </summary>
        /// <param name="count">コメント件数</param>
        /// <returns>マックス件数501の場合500+、それ以外はそのままcount</returns>
        public string SetCommentCountLabel(int count)
        {
            // Example: 501 gives "500+", while 500 gives "500".
            if (count > displayMaxComments)
            {
                return displayMaxComments.ToString() + "+";
            }

            return count.ToString();
        }

        /// <summary>
        /// コメントリスト削除処理
        /// </summary>
        /// <param name="commentList">コメントリスト</param>
        /// <param name="deleteCommentItem">削除するコメントアイテム</param>
        /// <returns>コメントリスト</returns>
        public ObservableCollection<CommentLayoutItem> DeleteCommentList(ObservableCollection<CommentLayoutItem> commentList, CommentLayoutItem deleteCommentItem)
        {
            // A null or empty list, or a null item, returns the original list unchanged.
            if (commentList == null || commentList?.Count == 0 || deleteCommentItem == null)
            {
                return commentList;
            }

            // Copies into a new collection so the caller's collection is untouched. Remove takes
            // out the first equal item only. If no item matches, the copy is returned as it was.
            var newCommentList = new ObservableCollection<CommentLayoutItem>(commentList);
            newCommentList.Remove(deleteCommentItem);

            return newCommentList;
        }

        /// <summary>
        /// お気に入りリスト削除処理
        /// </summary>
        /// <param name="favoriteList">お気に入りリスト</param>
        /// <param name="deleteFavoriteItem">削除するお気に入りアイテム</param>
        /// <returns>お気に入りリスト</returns>
        public ObservableCollection<FavoriteLayoutItem> DeleteFavoriteList(ObservableCollection<FavoriteLayoutItem> favoriteList, FavoriteLayoutItem deleteFavoriteItem)
        {
            if (favoriteList == null || favoriteList?.Count == 0 || deleteFavoriteItem == null)
            {
                return favoriteList;
            }

            // Same copy-then-remove approach as DeleteCommentList, applied to favorites.
            var newfavoriteList = new ObservableCollection<FavoriteLayoutItem>(favoriteList);
            newfavoriteList.Remove(deleteFavoriteItem);

            return newfavoriteList;
        }
    }
}
