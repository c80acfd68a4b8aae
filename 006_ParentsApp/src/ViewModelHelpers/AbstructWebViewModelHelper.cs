/*
 * Supports a web-view screen by classifying URLs, choosing page titles, building share-sheet data
 * and adjusting query parameters. AppendQueryParameter adds the TRANS_IT=app marker and, when a
 * session exists, the parent serial under APP_ID. RemoveQueryParameter strips those keys out of a
 * URL again, along with the child serial and study type code keys. Share-sheet title and hashtags
 * both look up the first HashTags.HASH_TAGS key contained in the URL. Favorite and share taps are
 * sent as Tealium events, and any exception is recorded through the Crashlytics service rather
 * than thrown. The cache, family-key and settings services passed to the constructor are kept as
 * fields, and MeasureEventFavorite replaces the settings service with one resolved from
 * ViewModelLocator.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Helpers;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.Models.Types;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModelHelpers
{
    public class AbstructWebViewModelHelper
    {
        /// <summary>
        /// Service fields used by the favorite-tracking and query-parameter methods; settingService
        /// is overwritten by MeasureEventFavorite, so later calls use the resolved instance rather
        /// than the one passed to the constructor.
        /// </summary>
        private IAppCacheService appCacheService;
        private IFamilyKeyService familyKeyService;
        private ISettingsService settingService;
        /// <summary>
        /// Separator placed between hashtags by GetShareSheetHashTags, e.g. two tags "#a" and "#b"
        /// become "#a #b".
        /// </summary>
        private readonly string hashTagsSplitter = " ";

        /// <summary>
        /// Fixed screen titles returned by GetWebViewTitle for the community board, type diagnosis
        /// and tutorial pages.
        /// </summary>
        private readonly string webViewTitleCommunityBoard = "みんなの掲示板";
        private readonly string webViewTitleDiagnosisType = "学習タイプ診断";
        private readonly string webViewTitleTutorial = "アプリの使い方";
        public AbstructWebViewModelHelper(
            IAppCacheService appCacheService,
            IFamilyKeyService familyKeyService,
            ISettingsService settingService)
        {
            this.appCacheService = appCacheService;
            this.familyKeyService = familyKeyService;
            this.settingService = settingService;
        }

        /// <summary>  
        /// SSQリンクを判別する
        /// </summary>
        /// <param name="url">判別したいURL</param>
        public bool IsSSQLink(string url)
        {
            // Input rejected by CommonUtil.HasValue gives false, and so does a missing
            // AuthServerUrl; otherwise the URL matches when it begins with the configured auth
            // server URL, using the default culture-sensitive StartsWith.
            if (CommonUtil.HasValue(url))
            {
                // SSQリンクのとき true を返します
                string authServerUrl = App.AppConfigs.AuthServerUrl;
                return authServerUrl != null && url.StartsWith(authServerUrl);
            }

            return false;
        }

        /// <summary> 
        /// クエリパラメータのアプリトランザクションIDとアプリIDと子ID（シリアル）を除外する処理（共通）
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string RemoveQueryParameter(string url)
        {
            // ? に分割
            string[] splitQuestion = url.Split('?');
            // A URL with no '?' has no query and is returned as is.
            if (splitQuestion is null || splitQuestion.Length <= 1)
                return url;

            // & に分割
            string[] queryParameterArray = splitQuestion[1].Split('&');
            // Rebuilding starts from the part before '?' plus '?'; the first kept parameter is
            // appended without '&', and each later one is appended after '&'.
            string fixedUrl = splitQuestion[0] + "?";

            foreach (var query in queryParameterArray)
            {
                // = に分割
                string[] queryParamSet = query.Split('=');

                if (queryParamSet.Length == 0)
                    continue;

                // パラメータキーと一致する場合は除外する
                if (queryParamSet[0] == Const.QUERY_PARAM_KEY_APP_ID ||
                    queryParamSet[0] == Const.QUERY_PARAM_KEY_TRANS_IT ||
                    queryParamSet[0] == Const.QUERY_PARAM_KEY_CHILD_SERIAL ||
                    queryParamSet[0] == Const.QUERY_PARAM_KEY_STUDY_TYPE_CODE)
                    continue;

                // 不正な値がないかチェックする「?」が末尾にあるか
                if (fixedUrl.EndsWith("?"))
                {
                    // 「?」のみ. つなげるクエリに bool 値のように=を含まないものがあるかもしれないので、=以降に値を入れない場合があります
                    fixedUrl += query;
                }
                else
                {
                    fixedUrl = fixedUrl + "&" + query;
                }
            }

            // 最後に「?」があるなら削除する
            fixedUrl = fixedUrl.TrimEnd('?');

            return fixedUrl;
        }



        /// <summary>
        /// 記事共有シートのタイトル取得
        /// </summary>
        /// <param name="url"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public string GetShareSheetTitle(string url, string title)
        {
            // Both share-sheet methods treat a URL as shareable only when it contains the key of
            // an entry in HashTags.HASH_TAGS. The first such entry in enumeration order wins, and
            // a null Value means no entry matched.
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            // 記事共有の判定に掲載しているURLにハッシュタグが存在する場合、記事共有シートを開く。
            var shareSheet = HashTags.HASH_TAGS.FirstOrDefault(t => url.Contains(t.Key));

            // ハッシュタグが存在しない場合、記事共有シートが開けない
            if (shareSheet.Value == null) return string.Empty;

            // Titles longer than 40 characters are shortened by Truncate to 40 characters plus
            // "…".
            return Truncate(title);
        }

        /// <summary>
        /// 記事共有シートのハッシュタグ情報取得
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetShareSheetHashTags(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            // 記事共有の判定に掲載しているURLにハッシュタグが存在する場合、記事共有シートを開く。
            var hashTags = HashTags.HASH_TAGS.FirstOrDefault(t => url.Contains(t.Key));

            if (hashTags.Value == null) return string.Empty;

            // The matched entry's tags are joined with hashTagsSplitter.
            return string.Join(hashTagsSplitter, hashTags.Value);
        }

        /// <summary>
        /// ページ種類取得
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static WebPageKindEnum GetWebPageKind(string url)
        {
            // Static pass-through, so the page kind can be obtained without creating a helper.
            return WebViewRequestModel.GetWebPageKind(url);
        }

        /// <summary>
        /// WebViewのタイトルを取得する
        /// </summary>
        /// <param name="pageKind">ページ種類</param>
        /// <param name="url">URL</param>
        /// <returns>WebViewに表示するページタイトル</returns>
        public string GetWebViewTitle(WebPageKindEnum pageKind, string url)
        {
            switch (pageKind)
            {
                case WebPageKindEnum.CommunityBoard:
                    return webViewTitleCommunityBoard;
                case WebPageKindEnum.DiagnosisType:
                    return webViewTitleDiagnosisType;
                case WebPageKindEnum.Tutorial:
                    return webViewTitleTutorial;
                default:
                    // Any other page kind shows the URL's domain from UriHelper.GetDomain, or an
                    // empty title when there is no URL.
                    if (string.IsNullOrEmpty(url))
                    {
                        return string.Empty;
                    }

                    return UriHelper.GetDomain(url);
            }
        }

        /// <summary>
        /// 記事共有が利用可能かどうかを 取得
        /// </summary>
        /// <param name="pageKind"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool IsEnableShareSheet(WebPageKindEnum pageKind, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false; // urlが空の場合は共有できない
            }

            // Sharing is off for an empty URL and for the community board and type diagnosis
            // pages; every other kind, including the tutorial, can be shared.
            switch (pageKind)
            {
                // 以下2つの場合は共有できない
                case WebPageKindEnum.CommunityBoard:
                case WebPageKindEnum.DiagnosisType:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 記事共有シートを開く際の計測
        /// </summary>
        /// <param name="dic"></param>
        public void MeasureOpenShareSheet(Dictionary<string, object> dic)
        {
            try
            {
                // A failure while sending the event is recorded to Crashlytics and not rethrown,
                // so the caller's share flow carries on.
                TealiumSettings.TrackEvent("event_article_share", dic);
            }
            catch (Exception e)
            {
                DependencyService.Get<ICrashlyticsService>().RecordException(e);
            }
        }

        /// <summary>
        /// お気に入りボタンを押した際の計測
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="webViewRequest"></param>
        public async Task MeasureEventFavorite(string eventName, WebViewRequestModel webViewRequest)
        {
            try
            {
                // Replaces the constructor-supplied settings service for the rest of this
                // instance's lifetime.
                settingService = ViewModelLocator.Resolve<ISettingsService>();
                var interests = webViewRequest.ParentInterest?.Select(x => x.InterestTypeCode).ToArray();
                var style = string.Empty;
                var productLine = string.Empty;



                //未認証
                if (appCacheService.IsNoAuth)
                {
                    // DisplayChildren is used as an index into the child list in both branches. An
                    // out-of-range value throws, the exception is recorded below, and no event is
                    // sent.
                    var children = AccountUtil.GetNoAuthChildren();
                    style = children[settingService.DisplayChildren].StyleCode;
                    // For unauthenticated users the grade code is derived from the child's school
                    // year; for authenticated users it comes from the request's
                    // SelectedChildGrades.
                    productLine = SchoolYearType.ConvertToProductLineCode(children[settingService.DisplayChildren].SchoolYear).ToString();
                }
                // 認証済
                else
                {
                    // ファミキー情報取得
                    var familyKeyInfo = await familyKeyService.PopFamilyKeyInfoAsync();
                    // For authenticated users the style is read from the family-key info awaited
                    // just above.
                    style = familyKeyInfo.Children[settingService.DisplayChildren].StyleCode;
                    productLine = webViewRequest.SelectedChildGrades;
                }

                // Event payload sent under eventName; a null grade becomes an empty string.
                var dic = new Dictionary<string, object>()
                {
                    {"content_url", webViewRequest.ContentUrl},
                    {"content_id", webViewRequest.ContentSerial},
                    {"content_title", webViewRequest.ContentTitle },
                    {"content_category", webViewRequest.ContentCategory },
                    {"interest", string.Join(",", interests) },
                    {"child_grade", productLine ?? string.Empty },
                    {"child_style", style },
                    {"child_id", webViewRequest.SelectedChildSerial },
                };
                TealiumSettings.TrackEvent(eventName, dic);
            }
            catch (Exception e)
            {
                DependencyService.Get<ICrashlyticsService>().RecordException(e);
            }
        }
        public async Task<string> AppendQueryParameter(string contentUrl, bool sessionExists, bool isIgnoreSession)
        {
            // Adds the TRANS_IT=app marker only once. Contains is a plain substring test, so a URL
            // that already contains that text is left untouched.
            string appliTransIt = Const.QUERY_PARAM_KEY_TRANS_IT + "=app";
            if (!contentUrl.Contains(appliTransIt))
            {
                contentUrl = UriHelper.CombineQuery(contentUrl, appliTransIt);
            }

            // The parent serial is added under APP_ID only when a session exists, isIgnoreSession
            // is false and the family-key info has a non-empty ParentSerial. The same substring
            // test prevents adding it twice.
            if (sessionExists && !isIgnoreSession)
            {
                // ファミキー情報取得
                var familyKeyInfoResponseDataModel = await familyKeyService.PopFamilyKeyInfoAsync();
                if (!string.IsNullOrEmpty(familyKeyInfoResponseDataModel.ParentSerial))
                {
                    // アプリIDクエリパラメータ付与する
                    var parentSerial = Const.QUERY_PARAM_KEY_APP_ID + "=" + familyKeyInfoResponseDataModel.ParentSerial;
                    if (!contentUrl.Contains(parentSerial))
                    {
                        contentUrl = UriHelper.CombineQuery(contentUrl, parentSerial);
                    }
                }
            }
            return contentUrl;
        }
        /// <summary>
        /// 切り詰め
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <param name="endString"></param>
        /// <returns></returns>
        private string Truncate(string str, int length = 40, string endString = "…")
        {
            // Null or empty input gives an empty string.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Example: a 45-character title becomes its first 40 characters plus "…", 41
            // characters in all; a title of exactly 40 characters is returned unchanged.
            return (str.Length > length) ? str.Substring(0, length) + endString : str;
        }

    }
}
