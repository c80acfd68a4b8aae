/*
 * Handles the title/memo search: it splits typed keywords, keeps a newest-first keyword history as
 * a JSON string in settings, and sends a Tealium event. Add and Remove both read the stored
 * history through GetPrintInfoSearchHistories, change it, and write the whole list back.
 */
using System;
using System.Collections.Generic;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModelHelpers.PrintSearch
{
    /// <summary>
    /// プリント検索画面のViewModelHelper
    /// </summary>
    public class PrintSearchByTitleMemoViewModelHelper
    {
        private readonly ISettingsService settingsService;
        private readonly int maxSearchHistoryCount = 10;
        private readonly char halfSpace = ' ';
        private readonly char fullSpace = '　';
        private readonly string eventName = "event_search_titlememo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSearchByTitleMemoViewModelHelper()
        {
            settingsService = ViewModelLocator.Resolve<ISettingsService>();
        }

        /// <summary>
        /// 検索キーワードを半角スペースで分割する
        /// </summary>
        public List<string> SplitSearchKeyWord(string searchKeyWord)
        {
            if (string.IsNullOrEmpty(searchKeyWord))
            {
                return new List<string>();
            }

            // Trim also strips leading and trailing full-width spaces, because char.IsWhiteSpace
            // treats U+3000 as whitespace. The inner ones are converted to half-width before
            // splitting.
            var words = searchKeyWord.Trim();
            words = words.Replace(fullSpace, halfSpace);

            var result = words.Split(halfSpace);

            var resultList = new List<string>();
            foreach (var r in result)
            {
                if (r != string.Empty)
                {
                    resultList.Add(r);
                }
            }

            return resultList;
        }

        /// <summary>
        /// 検索キーワードリストの取得
        /// </summary>
        public List<string> GetPrintInfoSearchHistories()
        {
            var searchHistories = settingsService.PrintInfoSearchHistories;

            // A missing history yields an empty list without calling the JSON helper.
            if (string.IsNullOrEmpty(searchHistories))
            {
                return new List<string>();
            }

            return JsonHelper.DeserializeFromJson<List<string>>(searchHistories);
        }

        /// <summary>
        /// 検索キーワードリストの保存
        /// </summary>
        /// <param name="keyWord"></param>
        public void AddPrintInfoSearchHistories(string keyWord)
        {
            var histories = new List<string>();

            // The new keyword goes first, followed by older entries in stored order until
            // maxSearchHistoryCount is reached. With 10 stored, the new one and the first 9 are
            // kept and the oldest is dropped. Earlier copies of the same keyword stay in the list.
            histories.Add(keyWord);
            var searchHistories = GetPrintInfoSearchHistories();

            foreach (var history in searchHistories)
            {
                if (histories.Count >= maxSearchHistoryCount)
                {
                    // 10件まで
                    break;
                }
                histories.Add(history);
            }

            settingsService.PrintInfoSearchHistories = JsonHelper.SerializeToJson(histories);
        }

        /// <summary>
        /// 検索キーワードの削除
        /// </summary>
        public void RemovePrintInfoSearchHistories(string keyword)
        {
            var searchHistories = GetPrintInfoSearchHistories();

            // List.Remove deletes only the first matching entry. A keyword that is not present
            // leaves the list unchanged, but the list is still written back.
            searchHistories.Remove(keyword);

            settingsService.PrintInfoSearchHistories = JsonHelper.SerializeToJson(searchHistories);
        }

        /// <summary>
        /// Tealium計測
        /// </summary>
        public void MeasureEvent()
        {
            try
            {
                // The event carries no extra data.
                TealiumSettings.TrackEvent(eventName, null);
            }
            catch (Exception e)
            {
                // エラーは無視する
                DependencyService.Get<ICrashlyticsService>()?.RecordException(e, null);
            }
        }
    }
}
