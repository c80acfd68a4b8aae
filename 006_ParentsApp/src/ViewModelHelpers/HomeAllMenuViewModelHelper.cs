/*
 * Supports the home "all menu" screen. It records icon-tap analytics with the child's grade, style
 * and ID, and it prepares the icon list so that a qualifying child sees the learning-touch icon in
 * place of icon 5. The app cache supplies the authentication state that decides where the grade
 * code comes from. Analytics failures are logged to crash reporting instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.Family;
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    public class HomeAllMenuViewModelHelper
    {
        /// <summary>
        /// Icon numbers swapped by GetIconUrlList. Entries are compared as strings, so these are
        /// converted with ToString.
        /// </summary>
        private const int LearningTouchIconNo = 26;
        private const int CyncIconNo = 5;

        private IAppCacheService appCacheService;

        public HomeAllMenuViewModelHelper()
        {
            this.appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        }

        /// <summary>
        /// 「ぷらっとみらいアイコン」「各サービスアイコン」タップ(measureEvent処理)
        /// </summary>
        /// <param name="child">選択している子供情報</param>
        /// <param name="parentSerial">保護者連番</param>
        /// <param name="iconNo">アイコン番号</param>
        /// <param name="iconUrl">アイコンURL</param>
        /// <param name="eventName">イベント名</param>
        public void MeasureEventIconTap(ChildKeyInfoModel child, string parentSerial, string iconNo, string iconUrl, string eventName)
        {
            try
            {
                string productLineCode;
                // Unauthenticated sessions have no product line code on the child, so it is
                // derived from the school year. Authenticated sessions use the stored code.
                if (appCacheService.IsNoAuth)
                {
                    productLineCode = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
                }
                else
                {
                    productLineCode = child.ProductLineCode;
                }

                // 遷移先URLにベースURLが含まれる場合があるため、ベースURLを削除してからトラッキングを行う。
                iconUrl = UriHelper.RemoveTransitApp(iconUrl);

                // The URL has already had its app base removed. For example, an absolute link and
                // a relative link to the same page are recorded alike.
                var keyValue = new Dictionary<string, object>
                {
                    { "content_id", iconNo },
                    { "content_url", iconUrl },
                    { "child_grade", productLineCode },
                    { "child_style", child.StyleCode },
                    { "child_id", child.ChildSerial },
                    { "UID", parentSerial }
                };
                TealiumSettings.TrackEvent(eventName, keyValue);
            }
            catch (Exception e)
            {
                // Failures are recorded to crash reporting and not rethrown. If the service cannot
                // be resolved, the error is dropped.
                var crashlytics = Microsoft.Maui.Controls.DependencyService.Resolve<ICrashlyticsService>();
                crashlytics?.RecordException(e, null);
            }
        }

        /// <summary>
        /// アイコンURL一覧取得
        /// </summary>
        /// <param name="list">アイコン情報一覧</param>
        /// <param name="child">子連番</param>
        /// <returns>アイコンURLリストを返却</returns>
        public List<MenuChildIconModel> GetIconUrlList(IEnumerable<MenuChildIconModel> list, ChildKeyInfoModel child)
        {
            // 新：「アプリ管理画面でラーンタッチアイコンが設定されているか」を確認するboolean
            var isExistLearnTouchIcon = list.Any(x => x.IconNo == LearningTouchIconNo.ToString());

            // 新：ラーンタッチにアイコンが「出し分けされる子供かどうか」を表した変数
            var isReplaceIcon = ChildManagementUtil.isLearningTouchChild(child) && !isExistLearnTouchIcon;

            // When the child qualifies and no learning-touch icon is configured, each entry
            // numbered 5 is renumbered 26, and all other entries pass through unchanged. The input
            // objects themselves are changed, not copies. For example, entries [1, 5, 7] come back
            // as [1, 26, 7].
            return list.Select(x =>
            {
                // 新：特定条件下において、CYと思われる子供アイコンを、ラーンタッチアイコンに出し分ける
                // （1）アプリ管理画面でラーンタッチアイコンが選択されていない
                // （2）かつ、学年区分＝3、スタイル区分＝2、保護者登録指定（member or none）
                if (isReplaceIcon)
                {
                    if (x.IconNo == CyncIconNo.ToString())
                    {
                        x.IconNo = LearningTouchIconNo.ToString();
                        return x;
                    }
                }
                return x;
            }).ToList();
        }
    }
}
