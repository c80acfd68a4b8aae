/*
 * Sends one Tealium event when a tag search runs, describing which tag filters were chosen. Any
 * exception is reported to Crashlytics and not rethrown.
 */
using System;
using System.Collections.Generic;
using ParentsApp.Common;
using ParentsApp.Services.Crashlytics;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModelHelpers.PrintSearch
{
    /// <summary>
    /// プリント検索画面のViewModelHelper
    /// </summary>
    public class PrintSearchByTagViewModelHelper
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSearchByTagViewModelHelper()
        {
        }

        /// <summary>
        /// 検索ボタンを押下したときに送信するイベント
        /// </summary>
        public void MeasureEvent(
            bool isSelectPriority,
            bool isSelectUntag,
            List<int> searchList
            )
        {
            try
            {
                var selectTagFilterList = new List<string>();

                #region タグフィルター
                if (isSelectPriority)
                {
                    selectTagFilterList.Add("重要");
                }
                // The untagged filter takes precedence, so when it is set the tag count is
                // ignored. E.g. priority on, untagged off and searchList [3] give "重要・タグあり".
                if (isSelectUntag)
                {
                    selectTagFilterList.Add("タグなし");
                }
                else if (searchList.Count > 0)
                {
                    selectTagFilterList.Add("タグあり");
                }
                #endregion

                var dictionary = new Dictionary<string, object>();
                // With no filter chosen, the value sent is an empty string.
                dictionary.Add("search_filter_tag", string.Join("・", selectTagFilterList));

                TealiumSettings.TrackEvent("event_search_tag", dictionary);
            }
            catch (Exception e)
            {
                // エラーは無視する
                DependencyService.Get<ICrashlyticsService>()?.RecordException(e, null);
            }
        }
    }
}
