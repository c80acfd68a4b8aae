/*
 * Builds the home shortcut menu and resolves icon URLs for it. The menu puts a fixed item numbered
 * 0 first and then orders the API icons by OrderNo. For a learning-touch child with no
 * learning-touch icon configured, icons 5 and 26 stand in for each other, both in the menu and
 * when their URLs are looked up.
 */
using System.Collections.Generic;
using System.Linq;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.Models.Types;

namespace ParentsApp.ViewModelHelpers
{
    public class HomeShortcutMenuAreaViewModelHelper
    {
        /// <summary>
        /// Numeric icon numbers here, unlike the string numbers in MenuChildIconModel, which
        /// GetIconUrl compares through ToString.
        /// </summary>
        private const int LearningTouchIconNo = 26;
        private const int CyncIconNo = 5;

        public HomeShortcutMenuAreaViewModelHelper()
        {
        }

        /// <summary>
        /// ショートカットメニューを生成する
        /// </summary>
        /// <param name="models">APIへ要求して取得したアイコン情報一覧（左端固定メニューは含まれない）</param>
        /// <param name="child">選択している子供情報</param>
        /// <returns>ショートカットメニュー一覧（左端固定メニューが含まれる）</returns>
        public IEnumerable<ShortcutMenuModel> CreateShortcutMenuList(IEnumerable<ShortcutMenuModel> models, ChildKeyInfoModel child)
        {
            // 固定メニューを含むショートカットメニュー
            var fixedMenu = new ShortcutMenuModel { IconNo = 0, IconURL = string.Empty, OrderNo = "0" }; // プラットみらいアプリ固定
            // OrderNo is parsed with int.Parse, which throws on non-numeric text. Items are sorted
            // ascending after the fixed first item. For example, orders "3", "1" become fixed, 1,
            // 3.
            var list = new[] { fixedMenu } // プラットみらいアプリ固定
                .Concat(models.OrderBy(x => int.Parse(x.OrderNo))); // APIへ要求して取得したアイコン情報一覧

            // 新：「アプリ管理画面でラーンタッチアイコンが設定されているか」を確認するboolean
            var isExistLearnTouchIcon = models.Any(x => x.IconNo == LearningTouchIconNo);

            // 新：ラーンタッチにアイコンが「出し分けされる子供かどうか」を表した変数
            var isReplaceIcon = ChildManagementUtil.isLearningTouchChild(child) && !isExistLearnTouchIcon;

            // Deferred: the swap runs only when the result is enumerated, and it changes the
            // passed-in models. Icon 5 becomes 26 for a qualifying child.
            return list.Select(x =>
            {
                // 新：特定条件下において、CYと思われる子供アイコンを、ラーンタッチアイコンに出し分ける
                // （1）アプリ管理画面でラーンタッチアイコンが選択されていない
                // （2）かつ、学年区分＝3、スタイル区分＝2、保護者登録指定（member or none）
                if (isReplaceIcon)
                {
                    if (x.IconNo == CyncIconNo)
                    {
                        x.IconNo = LearningTouchIconNo;
                        return x;
                    }
                }
                return x;
            });
        }

        /// <summary>
        /// アイコン番号からアイコンURLを取得する
        /// </summary>
        /// <param name="iconNo">アイコン番号</param>
        /// <param name="list">アイコンURL一覧</param>
        /// <param name="child">選択している子供情報</param>
        /// <returns>アイコンURL</returns>
        public string GetIconUrl(int iconNo, IEnumerable<MenuChildIconModel> list, ChildKeyInfoModel child)
        {
            // No URL list means no URL, so null is returned.
            if (list == null)
            {
                return null;
            }

            // Only icons 5 and 26 can be redirected. The check is whether the requested number
            // itself has a URL entry.
            if (iconNo == CyncIconNo || iconNo == LearningTouchIconNo)
            {
                // 新：「アプリ管理画面でラーンタッチアイコンが設定されているか」を確認するboolean
                var isExistLearnTouchIcon = list.Any(x => x.IconNo == iconNo.ToString());

                // If the requested icon has no entry and the child qualifies, the counterpart's
                // URL is returned instead. For example, a request for 26 against a list holding
                // only 5 returns 5's URL.
                if (ChildManagementUtil.isLearningTouchChild(child) && !isExistLearnTouchIcon)
                {
                    var toIconNo = LearningTouchIconNo;
                    if (iconNo == LearningTouchIconNo)
                    {
                        toIconNo = CyncIconNo;
                    }
                    return list.SingleOrDefault(x => x.IconNo == toIconNo.ToString())?.IconUrl;
                }
            }

            // Returns null when no entry matches. SingleOrDefault throws if two entries share the
            // icon number.
            return list.Where(item => item.IconNo == iconNo.ToString()).Select(item => item.IconUrl).SingleOrDefault();
        }
    }
}
