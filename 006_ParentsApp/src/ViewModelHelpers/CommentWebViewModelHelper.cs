/*
 * Supports the comment screen's view model. It attaches length and emptiness rules to the comment
 * text and turns server list items, whose flags arrive as strings, into display models. It reads
 * the saved search conditions from the app cache as JSON to decide whether a filter is active and
 * to build the prefecture and grade code lists for a request. It also keeps the sort options'
 * selection flags in step and sends analytics events through TealiumSettings. The search methods
 * all go through GetSearchModel, so the conditions must be written to
 * appCacheService.CommentSearchConditions before they are called. The Measure methods discard any
 * exception, so analytics never interrupts the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Validations;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// Each instance is built for one CommentWebViewModel. Its services are passed in by the caller
    /// rather than resolved here.
    /// </summary>
    public class CommentWebViewModelHelper
    {
        /// <summary>
        /// Upper limit that CommentLengthRule receives in AddValidations. A comment longer than 400
        /// characters fails validation.
        /// </summary>
        private const int MaxCommentCharacterCount = 400;
        private IAppCacheService appCacheService;
        private IFamilyKeyService familyKeyService;
        private INavigationService navigationService;
        private CommentWebViewModel viewModel;
        private ISettingsService settingService;
        private IAppEssentialService appEssentialService;

        /// <summary>
        /// Flag values as the server sends them. A field equal to "1" becomes true in
        /// ToCommentInfoModel, and any other value, including null, becomes false. "0" is the only
        /// count that IsZeroComment treats as zero.
        /// </summary>
        private readonly string trueString = "1";
        private readonly string zeroString = "0";

        public CommentWebViewModelHelper(
            IAppCacheService appCacheService,
            IFamilyKeyService familyKeyService,
            INavigationService navigationService,
            CommentWebViewModel viewModel,
            IAppEssentialService appEssentialService)
        {
            this.appCacheService = appCacheService;
            this.familyKeyService = familyKeyService;
            this.navigationService = navigationService;
            this.viewModel = viewModel;
            this.appEssentialService = appEssentialService;
        }

        /// <summary>
        /// 「このコメントを報告」ボタンをタップ
        /// </summary>
        /// <param name="cwv">自身</param>
        public async Task NavigationToCommentViolationReportViewAsync(CommentWebViewModel cwv)
        {
            // ナビゲーション処理
            await navigationService.NavigateToModalAsync<CommentViolationReportViewModel>(cwv);
        }

        /// <summary>
        /// 自身の投稿コメント一覧画面を再読込する
        /// </summary>
        /// <param name="transitionSource">遷移もととなったViewModel</param>
        /// <returns></returns>
        public async Task ReloadTransitionSourceCommentViewModel(ViewModelBase transitionSource)
        {
            // Only a HomeMyArticleViewModel source reloads its own-comment list. Any other type,
            // or null, makes this method do nothing.
            if (transitionSource is HomeMyArticleViewModel hrvm)
            {
                // コメント一覧（自身の投稿コメント）を再読込する
                await hrvm.InitializeMyCommentAsync();
            }
        }

        /// <summary>
        /// コメント処理のバリデーションルールを付与する
        /// </summary>
        /// <param name="currentComment">コメント</param>
        public void AddValidations(ValidatableObject<string> currentComment)
        {
            // Each call appends both rules to the object's Validations collection, so a given
            // object should receive this call once.
            currentComment.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.COMMENT_ENPTY_MESSEAGE
            });
            currentComment.Validations.Add(new CommentLengthRule<string>
            {
                MaxLength = MaxCommentCharacterCount,
                ValidationMessage = Const.COMMENT_DIGITS_MESSEAGE
            });
        }

        /// <summary>
        /// コメント処理のバリデーションを行う
        /// </summary>
        /// <param name="currentComment">コメント</param>
        /// <returns>true：バリデーション問題なし</returns>
        public bool Validate(ValidatableObject<string> currentComment)
        {
            // Runs every rule that AddValidations attached and returns the combined result.
            return currentComment.Validate();
        }

        /// <summary>
        /// コメントリストモデルを、コメントモデルに変換する
        /// </summary>
        /// <param name="commentListModel">コメントリストモデル</param>
        /// <returns>コメントモデル</returns>
        public CommentInfoModel ToCommentInfoModel(CommentListModel commentListModel)
        {
            // A null item gives an empty model rather than null, so callers can bind the result
            // without a null check.
            if (commentListModel == null)
            {
                return new CommentInfoModel();
            }

            // A null GradeCodeList is passed on as null rather than as an empty list.
            var childInfo = ChildManagementUtil.CodeToNameForCommentView(commentListModel.PrefCode, commentListModel.GradeCodeList?.ToList());
            // Flags compare against "1", so for example IsLiked "1" gives true and "0" gives
            // false. LikedCount goes through int.Parse, which throws on null or non-numeric text,
            // and this method does not catch that.
            var model = new CommentInfoModel
            {
                CommentSerial = commentListModel.CommentSerial,
                Comment = commentListModel.Comment,
                ProfileName = commentListModel.ProfileName,
                ChildInfo = childInfo,
                IsCommentedMyself = commentListModel.IsCommentedMyself == trueString,
                CommentedDateForDisplay = commentListModel.CommentedDateForDisplay,
                IsLiked = commentListModel.IsLiked == trueString,
                LikedCount = int.Parse(commentListModel.LikedCount),
                IsDisplayedPrefAndGrade = commentListModel.IsDisplayedPrefAndGrade == trueString,
                ViolationCommentFlag = commentListModel.ViolationCommentFlag
            };
            return model;
        }

        /// <summary>
        /// コメント件数が０件のときtrueを返す
        /// </summary>
        /// <param name="responseModel">レスポンスモデル</param>
        /// <returns>true：０件</returns>
        public bool IsZeroComment(CommentListResponseModel responseModel)
        {
            // A missing response, missing data, or an empty count string are all reported as zero
            // comments.
            if (responseModel == null || responseModel?.ResponseData == null || string.IsNullOrEmpty(responseModel?.ResponseData?.CommentCount))
            {
                return true;
            }

            // Only the exact string "0" counts as zero. For example, "12" returns false.
            return responseModel?.ResponseData?.CommentCount == zeroString;
        }

        /// <summary>
        /// コメント検索の条件モデルから絞り込みを行っているかどうかを判定する
        /// ※このメソッドを呼び出す前に、検索条件は保持しておくこと
        /// </summary>
        /// <returns>true：絞り込み検索中</returns>
        public bool IsFilteringFromSearchModel()
        {
            // No saved conditions means no filter is active.
            var model = GetSearchModel();
            if (model == null)
            {
                return false;
            }

            // 絞り込みボタン「自分の地域・学年でしぼりこむ」がオンでしたか
            if (model.IsMyGrade || model.IsMyPrefecture)
            {
                return true;
            }

            // 絞り込みボタン「自分の地域・学年でしぼりこむ」がオフでしたか
            // && 地域が選択されていました
            // && 学年が選択されていました
            if (model.GradeList != null)
            {
                // A selected grade counts as filtering even when both "my area/grade" toggles are
                // off.
                if (model.GradeList?.Count > 0)
                {
                    return true;
                }
            }

            if (model.PrefectureList != null)
            {
                // A selected prefecture counts as filtering in the same way.
                if (model.PrefectureList?.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// コメント検索の条件モデルからAPIリクエスト用パラメータの都道府県リストを取り出す
        /// </summary>
        /// <returns>都道府県リスト</returns>
        public async Task<List<PrefCode>> ToSearchPrefCodeList()
        {
            // Combines the prefectures chosen explicitly with the user's own prefecture when
            // IsMyPrefecture is on. For example, with [13, 14] chosen, an own prefecture of 13
            // gives [13, 14], and an own prefecture of 27 gives [13, 14, 27].
            var prefCodeList = new List<PrefCode>();
            var model = GetSearchModel();
            if (model == null)
            {
                return prefCodeList;
            }

            if (model.PrefectureList != null)
            {
                foreach (var pref in model.PrefectureList)
                {
                    var prefCode = new PrefCode { Value = pref.Value };
                    prefCodeList.Add(prefCode);
                }
            }

            if (model.IsMyPrefecture)
            {
                // 保護者管理キー情報を取得
                var familykeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                // The user's own prefecture code comes from the family key info that AccountUtil
                // returns.
                var myPrefCode = new PrefCode { Value = familykeyInfo.PrefCode };

                // すでに選択されているリストには追加しない
                var existedPrefCode = prefCodeList?.Where(s => s.Value == familykeyInfo.PrefCode).SingleOrDefault();
                // The own prefecture is added only if it is not already in the list.
                // SingleOrDefault throws if the chosen list already holds that value twice.
                if (myPrefCode != null && existedPrefCode == null)
                {
                    // 選択されていないときは、追加しない（※注意 "選択しない"）
                    if (myPrefCode.Value != PrefectureType.NotSelect.Value)
                    {
                        // Reached only when the own prefecture is new and is not the "not
                        // selected" value. With "not selected", the list is left unchanged.
                        prefCodeList.Add(myPrefCode);
                    }
                }
            }

            return prefCodeList;
        }

        /// <summary>
        /// コメント検索の条件モデルからAPIリクエスト用パラメータの学年リストを取り出す
        /// </summary>
        /// <returns>学年リスト</returns>
        public async Task<List<GradeCode>> ToSearchGradeCodeList()
        {
            // Works like ToSearchPrefCodeList, but for grades, adding the school year of each
            // registered child.
            var gradeCodeList = new List<GradeCode>();
            var model = GetSearchModel();
            if (model == null)
            {
                return gradeCodeList;
            }

            if (model.GradeList != null)
            {
                foreach (var grade in model.GradeList)
                {
                    var gradeCode = new GradeCode { Value = grade.Value };
                    gradeCodeList.Add(gradeCode);
                }
            }

            if (model.IsMyGrade)
            {
                var familykeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
                // Each child is checked against the list built so far. For example, with [3]
                // chosen and children in years 3 and 5, the result is [3, 5], and year 3 is not
                // added twice.
                foreach (var child in familykeyInfo.Children)
                {
                    // 要素（インスタンス）を追加
                    var myGradeCode = new GradeCode { Value = child.SchoolYear };

                    // すでに選択されているリストには追加しない
                    var existedGradeCode = gradeCodeList?.Where(s => s.Value == child.SchoolYear).SingleOrDefault();
                    if (myGradeCode != null && existedGradeCode == null)
                    {
                        // 選択されていないときは、追加しない（※注意 "選択しない"）
                        if (myGradeCode.Value != SchoolYearType.NotSelect.Value)
                        {
                            gradeCodeList.Add(myGradeCode);
                        }
                    }
                }
            }

            return gradeCodeList;
        }

        /// <summary>
        /// Sets IsSelect on each item whose SortType equals sortStatus and clears it on every other
        /// item. A null list is ignored.
        /// </summary>
        public void UpdateSortList(System.Collections.ObjectModel.ObservableCollection<CommentSortModel> sortList, CommentSortStatusEnum sortStatus)
        {
            if (sortList == null)
            {
                return;
            }

            foreach (var item in sortList)
            {
                item.IsSelect = sortStatus == item.SortType;
            }
        }

        public CommentSortModel GetSelectedSortModel(System.Collections.ObjectModel.ObservableCollection<CommentSortModel> sortList)
        {
            if (sortList == null)
            {
                return null;
            }

            // Returns null when no item is selected. It throws InvalidOperationException if more
            // than one item is selected.
            return sortList.Where(item => item.IsSelect).SingleOrDefault();
        }

        /// <summary>
        /// 認証状態かどうかを取得
        /// </summary>
        /// <returns>true: 認証している場合</returns>
        public bool CheckIsAuth()
        {
            // True unless the app cache marks the session as unauthenticated.
            return !appCacheService.IsNoAuth;
        }

        public async Task ShowReportedCommentDialogAsync()
        {
            // Shows the "already reported" notice with an empty title and a single OK button.
            await appEssentialService.DisplayAlert(string.Empty, Const.REPORTED_COMMENT, Const.POPUP_OK);
        }

        /// <summary>
        /// event_comment_post measureEvent処理
        /// </summary>
        /// <param name="cwv">自身</param>
        public async Task MeasureEventCommentPost(CommentWebViewModel cwv)
        {
            // Any failure while building or sending the event is caught and dropped, so posting a
            // comment is never blocked by analytics.
            try
            {
                var url = cwv.CommentUrl ?? string.Empty;
                // A null comment URL is treated as empty. The category is the URL's first path
                // segment.
                var category = UriHelper.GetFirstPath(url);

                var keyValue = new Dictionary<string, object>
                {
                    { "content_id", cwv.EducationInfoContentSerial },
                    { "content_title", cwv.PageTitle },
                    { "content_category", category },
                    { "content_url", url },
                };

                // The zip code is looked up from the address code of the session's family key info
                // and sent as comment_zip.
                var fk = await familyKeyService.GetFamilyKeyInfoAsync(cwv.Session.Id);
                var zip = await cwv.GetZipFromAddressCode(fk?.AddressCode, cwv.Session.Id);
                keyValue.Add("comment_zip", zip);

                // Interest type codes are joined with commas. For example, codes A and B become
                // "A,B".
                var interests = fk.Interests.Select(i => i.InterestTypeCode).ToArray();
                keyValue.Add("comment_interests", string.Join(",", interests));

                // Child keys are numbered from 1, so the first child gives comment_child1-grade. A
                // null entry is skipped, but the numbering still advances. The status key is added
                // only for the member or non-member status; any other status leaves it out.
                for (var i = 0; i < fk.Children.Count; i++)
                {
                    if (fk.Children[i] != null)
                    {
                        keyValue.Add($"comment_child{i + 1}-grade", fk.Children[i].ProductLineCode);
                        keyValue.Add($"comment_child{i + 1}-style", fk.Children[i].StyleCode);
                        if (fk.Children[i].RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                        {
                            keyValue.Add($"comment_child{i + 1}-status", "member");
                        }
                        else if (fk.Children[i].RegistrationStatus == Const.REGISTER_STATUS_NOT_MEMBER)
                        {
                            keyValue.Add($"comment_child{i + 1}-status", "nonmember");
                        }
                    }
                }

                // The event is sent only after every key has been added. A failure before this
                // point means nothing is sent.
                TealiumSettings.TrackEvent("event_comment_post", keyValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// event_comment_article measureEvent処理
        /// </summary>
        /// <param name="cwv">自身</param>
        public void MeasureEventCommentArticle(CommentWebViewModel cwv)
        {
            // Sends the same four content keys as the post event, without family data.
            try
            {
                var url = cwv.CommentUrl ?? string.Empty;
                var category = UriHelper.GetFirstPath(url);

                TealiumSettings.TrackEvent("event_comment_article", new Dictionary<string, object>
                {
                    { "content_id", cwv.EducationInfoContentSerial },
                    { "content_title", cwv.PageTitle },
                    { "content_category", category },
                    { "content_url", url },
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// event_comment_list measureEvent処理
        /// </summary>
        /// <param name="cwv">自身</param>
        public void MeasureEventCommentList(CommentWebViewModel cwv)
        {
            // Same content keys as the article event, under the list event name.
            try
            {
                var url = cwv.CommentUrl ?? string.Empty;
                var category = UriHelper.GetFirstPath(url);

                TealiumSettings.TrackEvent("event_comment_list", new Dictionary<string, object>
                {
                    { "content_id", cwv.EducationInfoContentSerial },
                    { "content_title", cwv.PageTitle },
                    { "content_category", category },
                    { "content_url", url },
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// event_comment_sort measureEvent処理
        /// </summary>
        /// <param name="sort">ソートの種類（更新日or良いね数）</param>
        public void MeasureEventCommentSort(string sort)
        {
            // Records which sort the user chose. Failures are dropped.
            try
            {
                TealiumSettings.TrackEvent("event_comment_sort", new Dictionary<string, object>
                {
                    { "sort", sort }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// event_comment_like measureEvent処理
        /// </summary>
        /// <param name="commentSerial">コメント連番</param>
        public void MeasureEventCommentLike(string commentSerial)
        {
            // Records the liked comment's serial under comment_id.
            try
            {
                TealiumSettings.TrackEvent("event_comment_like", new Dictionary<string, object>
                {
                    { "comment_id", commentSerial }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// event_comment_delete measureEvent処理
        /// </summary>
        /// <param name="commentSerial">コメント連番</param>
        public void MeasureEventCommentDelete(string commentSerial)
        {
            // Records the deleted comment's serial under comment_id.
            try
            {
                TealiumSettings.TrackEvent("event_comment_delete", new Dictionary<string, object>
                {
                    { "comment_id", commentSerial }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deserializes the cached JSON on every call, so each caller gets a fresh instance, and
        /// changes to that instance are not written back to the cache. Null or empty cached text
        /// yields null.
        /// </summary>
        private CommentSearchModel GetSearchModel()
        {
            if (string.IsNullOrEmpty(appCacheService.CommentSearchConditions))
            {
                return null;
            }

            return JsonHelper.DeserializeFromJson<CommentSearchModel>(appCacheService.CommentSearchConditions);
        }
    }
}
