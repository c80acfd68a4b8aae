/*
 * Builds URLs for the community Q&A site, maps category codes to labels, records community search
 * keywords, and decides when to ask an iOS user for a store review. RequestReview loads a JSON
 * review record from ISettingsService, updates the consecutive-day tap streak, and asks
 * CheckisDisplayiOSStoreReviewDialog whether the streak meets the threshold read from the app
 * version info. If it does, RequestReview applies the display-count spacing rules and calls
 * SaveReviewInfo, which bumps the count and timestamps on the same record before writing it back.
 * Search history lives in settings as a bracketed, comma-separated list of quoted keywords, newest
 * first, capped at ten.
 */
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Review;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Review;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ParentsApp.Common
{
    public static class CommunityUtil
    {
        /// <summary>
        /// Path segments appended after the qa/ base; each carries its own trailing slash, which
        /// RemoveTrailSlash strips from the finished URL.
        /// </summary>
        private const string TOP = "question/";
        private const string STUDY = "study/";
        private const string EXAM = "exam/";
        private const string COURSE = "course/";
        private const string SCHOOL = "school/";
        private const string LIFE = "life/";
        private const string ZEMI = "zemi/";
        private const string RESULT = "result/";
        private const string QUESTION_DETAIL = "detail/";
        private const string POST = "post/";
        private const string REPLY = "reply/";
        private const string QUESTION = "question/";
        private const string MYLISY = "mylist/";
        private const string MEMBER = "member/";

        private const int MAX_SEARCH_HISTORY_COUNT = 10; // 一番下 -> 後入れ先出し で実装しているため、これが最大保持数

        /// <summary>
        /// Day gaps for re-showing the review request: 60 days after a display while fewer than
        /// DISPLAY_LIMIT (3) displays are counted, then 365 days, after which the count restarts.
        /// </summary>
        private const int TWO_MONTHS = 60;
        private const int ONE_YEAR = 365;
        private const int DISPLAY_LIMIT = 3;

        /// <summary>
        /// Accepted range for the configured consecutive-day threshold; a value outside 2 to 9
        /// turns the review request off.
        /// </summary>
        private const int CONFIG_SET_VALUE_FOR_IOS_REVIEW_DIALOG_MIN = 2;
        private const int CONFIG_SET_VALUE_FOR_IOS_REVIEW_DIALOG_MAX = 9;

        /// <summary>
        /// コミュニティサイトのURLを取得
        /// </summary>
        /// <param name="communityPage">コミュニティ画面</param>
        /// <param name="id">ID</param>
        /// <param name="isAuthenticatedOnMyList">コミュニティサイトの認証状態</param>
        /// <returns>コミュニティサイトのURL</returns>
        public static string GetCommunityUrl(CommunityPageEnum communityPage, string id = null, bool isAuthenticatedOnMyList = false)
        {
            string url = UriHelper.CombineUri(
            [
                "https://" + App.AppConfigs.DiagnosisTypeDomain,
                "qa/"
            ]);

            // Each page picks its segments; for example Study joins the base with question/ and
            // study/, then drops the final slash.
            switch (communityPage)
            {
                case CommunityPageEnum.Top:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION]));
                case CommunityPageEnum.Study:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, STUDY]));
                case CommunityPageEnum.Exam:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, EXAM]));
                case CommunityPageEnum.Course:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, COURSE]));
                case CommunityPageEnum.School:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, SCHOOL]));
                case CommunityPageEnum.Life:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, LIFE]));
                case CommunityPageEnum.Zemi:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, ZEMI]));
                case CommunityPageEnum.Result:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, RESULT]));
                case CommunityPageEnum.QuestionDetail:
                    // Without an id the URL ends at the detail segment; with one, the id is
                    // appended after detail/.
                    if (string.IsNullOrEmpty(id))
                    {
                        return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, QUESTION_DETAIL]));
                    }
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, QUESTION_DETAIL, id]));
                case CommunityPageEnum.PostQuestion:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, QUESTION, POST]));
                case CommunityPageEnum.PostReply:
                    return RemoveTrailSlash(UriHelper.CombineUri([url, REPLY, POST]));
                case CommunityPageEnum.MyListQuestion:
                    // When authenticated, member/ goes in front of mylist/; otherwise the path
                    // without it is used.
                    if (isAuthenticatedOnMyList)
                        return RemoveTrailSlash(UriHelper.CombineUri([url, MEMBER, MYLISY, QUESTION]));
                    return RemoveTrailSlash(UriHelper.CombineUri([url, MYLISY, QUESTION]));
                case CommunityPageEnum.MyListReply:
                    if (isAuthenticatedOnMyList)
                        return RemoveTrailSlash(UriHelper.CombineUri([url, MEMBER, MYLISY, REPLY]));
                    return RemoveTrailSlash(UriHelper.CombineUri([url, MYLISY, REPLY]));
                default:
                    // Pages with no case here yield an empty string, not null.
                    return string.Empty;
            }
        }

        /// <summary>
        /// WebView内部で利用するJavascriptの実行をするリクエストパラメータを作成
        /// </summary>
        /// <param name="model">WebViewのイベント情報</param>
        public static void GetInfoForDisplayCommunityFromWebview(WebViewRequestModel model)
        {
            // Only sets IsSetParentInfoCookie to true on the passed model; nothing else is read or
            // written, and a null model throws.
            model.IsSetParentInfoCookie = true;
        }

        /// <summary>
        /// URLの最後の/を削除
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>最後の/を削除したURL</returns>
        private static string RemoveTrailSlash(string url)
        {
            // Only one trailing slash is removed, so "a//" becomes "a/"; null or empty input is
            // returned as is.
            if (!string.IsNullOrEmpty(url) && url[^1] == '/')
            {
                url = url.Substring(0, url.Length - 1);
            }
            return url;
        }

        /// <summary>
        /// コンテンツカテゴリーの変換
        /// </summary>
        /// <param name="contentCategory">コンテンツカテゴリ</param>
        /// <returns>コンテンツカテゴリー変換後の値を返す</returns>
        public static string ConvertContentCategory(string contentCategory)
        {
            // Codes 01 to 06 and 08 map to labels; any other value, including 07 and null, gives
            // an empty string.
            switch (contentCategory)
            {
                case "01":
                    return "勉強・学習法";
                case "02":
                    return "受験";
                case "03":
                    return "進路";
                case "04":
                    return "生活";
                case "05":
                    return "進研ゼミ";
                case "06":
                    return "学校";
                case "08":
                    return "アンケート";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// レビューリクエスト
        /// </summary>
        /// <returns>Empty</returns>
        public static async Task<bool> RequestReview()
        {
            // On any platform but iOS nothing is read or stored and the method just returns true.
            if (DeviceUtils.IsIOS())
            {
                var settingsService = ViewModelLocator.Resolve<ISettingsService>();
                var reviewInfo = settingsService.ReviewInfo;
                // A stored record means the tab has been tapped before; the else branch starts a
                // fresh record instead.
                if (!string.IsNullOrEmpty(reviewInfo))
                {
                    var reviewInfoModel = JsonHelper.DeserializeFromJson<IOSStoreReviewInfoModel>(reviewInfo);
                    // Only calendar dates are compared. A last tap yesterday extends the streak (3
                    // becomes 4), the same day leaves it as is, and a gap of two or more days, or
                    // a last date after today, restarts it at 1.
                    var dateSpan = DateTime.Now.Date - reviewInfoModel.CommunityTabLatestTappedTime.Date;
                    if (dateSpan.Days == 1)
                    {
                        reviewInfoModel.ContinueTappedCommunityTabCount++;
                    }
                    else if (dateSpan.Days != 0)
                    {
                        reviewInfoModel.ContinueTappedCommunityTabCount = 1;
                    }
                    // The tap time is refreshed on every call, whether or not a review is
                    // requested.
                    reviewInfoModel.CommunityTabLatestTappedTime = DateTime.Now;

                    // The streak must reach the configured threshold first; only then are the
                    // display-count rules checked.
                    if (await CheckisDisplayiOSStoreReviewDialog(reviewInfoModel))
                    {
                        // With no recorded display the request goes out at once, and
                        // SaveReviewInfo raises NumberOfTimes to 1.
                        if (reviewInfoModel.NumberOfTimes == 0)
                        {
                            DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                            SaveReviewInfo(reviewInfoModel);
                        }
                        else // 2回以上: 表示後60 日以上または表示後365日以上
                        {
                            // Measured from the last display time, not the last tap; Days counts
                            // whole elapsed days.
                            var dateDiff = DateTime.Now - reviewInfoModel.LatestDisplayTime;

                            // NumberOfTimes of 1 or 2 needs at least 60 days since the last
                            // display; at 59 days no request is made, but the updated streak is
                            // still saved below.
                            if (reviewInfoModel.NumberOfTimes < DISPLAY_LIMIT) // 2回目ー3回目: 表示後60 日以上
                            {
                                if (dateDiff.Days >= TWO_MONTHS)
                                {
                                    DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                                    SaveReviewInfo(reviewInfoModel);
                                }
                            }
                            else // 表示後365日以上
                            {
                                if (dateDiff.Days >= ONE_YEAR)
                                {
                                    // Resetting to 0 before SaveReviewInfo means the count is
                                    // stored as 1 after this display, starting a new cycle of
                                    // three.
                                    reviewInfoModel.NumberOfTimes = 0; // 表示回数を０回に初期化
                                    DependencyService.Resolve<IReviewInvitationService>().RequestReview();
                                    SaveReviewInfo(reviewInfoModel);
                                }
                            }
                        }
                    }
                    // SaveReviewInfo changes this same object, so this final write keeps its count
                    // and timestamps, and still saves the streak change when no request was made.
                    settingsService.ReviewInfo = JsonHelper.SerializeToJson(reviewInfoModel);
                }
                else // 初めて起動時したとき
                {
                    // First call: the record starts with a streak of 1 and no display count, so no
                    // request is made on this call.
                    var reviewInfoModel = new IOSStoreReviewInfoModel()
                    {
                        CommunityTabLatestTappedTime = DateTime.Now,
                        ContinueTappedCommunityTabCount = 1
                    };
                    settingsService.ReviewInfo = JsonHelper.SerializeToJson(reviewInfoModel);
                }
            }
            // The result is true on every path, so callers cannot tell whether a request was made.
            return true;
        }
        /// <summary>
        /// 検索履歴の追加
        /// </summary>
        /// <param name="keyword">キーワード</param>
        public static void AddSearchHistoriesKeyword(string keyword)
        {
            // Entries are stored with their quotes, so the new keyword is compared and saved in
            // quoted form.
            string addKeyword = $"\"{keyword}\"";
            List<string> newHistories = new List<string> { addKeyword };

            var settingsService = ViewModelLocator.Resolve<ISettingsService>();
            string histories = settingsService.CommunityQuestionSearchHistories ?? string.Empty;
            if (!string.IsNullOrEmpty(histories))
            {
                // Drops the leading '[' and trailing ']'; Math.Max keeps a one-character value
                // from giving a negative length. Example: ["x","y"] becomes "x","y".
                int keywordLength = Math.Max(histories.Length - 2, 0);
                histories = histories.Substring(1, keywordLength);
            }

            if (!string.IsNullOrEmpty(histories))
            {
                string[] historySplited = histories.Split(',');
                foreach (string history in historySplited)
                {
                    // An existing copy of the new keyword is skipped, so a repeated search moves
                    // to the front instead of appearing twice.
                    if (history == addKeyword)
                        continue;
                    // Entries beyond ten in total, counting the new one, are dropped; for example
                    // adding y to ["x","y"] stores ["y","x"].
                    if (newHistories.Count >= MAX_SEARCH_HISTORY_COUNT)
                        break;
                    newHistories.Add(history);
                }
            }
            settingsService.CommunityQuestionSearchHistories = "[" + string.Join(",", newHistories) + "]";
        }

        /// <summary>
        /// レビュー招待情報の保存
        /// </summary>
        /// <param name="info">レビュー招待情報</param>
        /// <returns>Empty</returns>
        private static bool SaveReviewInfo(IOSStoreReviewInfoModel info)
        {
            // Only iOS writes the record; true is returned either way.
            if (DeviceUtils.IsIOS())
            {
                var settingsService = ViewModelLocator.Resolve<ISettingsService>();
                // Counts this display and stamps both the display and tap times with now before
                // persisting the whole record.
                info.NumberOfTimes++;
                info.LatestDisplayTime = DateTime.Now;
                info.CommunityTabLatestTappedTime = DateTime.Now;
                settingsService.ReviewInfo = JsonHelper.SerializeToJson(info);
            }
            return true;
        }

        /// <summary>
        /// iOSストアレビュー確認
        /// </summary>
        /// <param name="info">ストアレビュー情報</param>
        /// <returns>確認結果</returns>
        private static async Task<bool> CheckisDisplayiOSStoreReviewDialog(IOSStoreReviewInfoModel info)
        {
            if (DeviceUtils.IsIOS())
            {
                try
                {
                    var appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
                    // The threshold is fetched on every call; a non-numeric value or any failure
                    // while fetching lands in the catch and yields false.
                    var res = await appEssentialService.GetAppVersionAsync();

                    var configValue = int.Parse(res.IosVersions.ReviewCommunityContinuousDays);

                    // A configured 1 or 10, for example, disables the request outright, whatever
                    // the streak.
                    if (configValue > CONFIG_SET_VALUE_FOR_IOS_REVIEW_DIALOG_MAX || configValue < CONFIG_SET_VALUE_FOR_IOS_REVIEW_DIALOG_MIN)
                    {
                        return false;
                    }

                    // With a threshold of 3, a streak of 3 or more returns true, while 2 falls
                    // through to false.
                    if (info.ContinueTappedCommunityTabCount >= configValue)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }
    }
}
