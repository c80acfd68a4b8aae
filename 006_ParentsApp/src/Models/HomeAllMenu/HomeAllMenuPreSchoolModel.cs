/*
 * Builds the two fixed menus, shortcut and common, required by IHomeAllMenuModel, in a variant
 * that depends on no child. Neither method reads any state, so every call returns a fresh
 * ObservableCollection with the same content, which the caller may change freely. Each item id is
 * an EnumIconId value turned into its integer text, except the community entry, which uses
 * Const.COMMUNITY_ICON_NO directly. Compared with HomeAllMenuSchoolModel, the shortcut menu lacks
 * learning status, support and consultation, and the common menu lacks the education seminar.
 */
using System;
using System.Collections.ObjectModel;
using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Models.HomeAllMenu
{
    /// <summary>
    /// The shortcut menu has four entries: materials, procedure, rules and library, with captions
    /// written as literals. The common menu keeps insertion order. Each header entry is built with
    /// the one-argument CommonMenuLayout constructor and comes before the items grouped under it.
    /// There are four headers (education info, tools, guidance, support) and nine items, thirteen
    /// entries in all. Labels and sub-labels come from the private constants above. The contact
    /// item passes string.Empty as its sub-label. To add an item, insert it after its header and
    /// before the next header.
    /// </summary>
    public class HomeAllMenuPreSchoolModel : IHomeAllMenuModel
    {
        #region メンバ変数
        /// <summary>
        /// 共通メニュー_見出し_ママ・パパリアルアンケートラベル
        /// </summary>
        private const string CommonMenuLabelSurvey = "ママ・パパリアルアンケート";
        /// <summary>
        /// 共通メニュー_見出し_学習タイプ診断ラベル
        /// </summary>
        private const string CommonMenuLabelTypeDiagnostic = "学習タイプ診断";
        /// <summary>
        /// 共通メニュー_見出し_Q&Aラベル
        /// </summary>
        private const string CommonMenuLabelQuestion = "「赤ペン先生」のまなびＱ＆Ａ";
        /// <summary>
        /// 共通メニュー_見出し_プリント管理ラベル
        /// </summary>
        private const string CommonMenuLabelPrint = "プリント管理";
        /// <summary>
        /// 共通メニュー_見出し_たいけんひろばラベル
        /// </summary>
        private const string CommonMenuLabelTaikenHiroba = "電子図書館（たいけんひろば）";
        /// <summary>
        /// 共通メニュー_見出し_商品紹介ラベル
        /// </summary>
        private const string CommonMenuLabelService = "商品紹介";
        /// <summary>
        /// 共通メニュー_見出し_オプション教材ラベル
        /// </summary>
        private const string CommonMenuLabelOptionService = "商品紹介（オプション教材）";
        /// <summary>
        /// 共通メニュー_見出し_お問い合わせラベル
        /// </summary>
        private const string CommonMenuLabelContact = "お問い合わせ";
        /// <summary>
        /// 共通メニュー_見出し_みんなの掲示板ラベル
        /// </summary>
        private const string CommonMenuLabelCommunity = "みんなの掲示板";
        /// <summary>
        /// 共通メニュー_見出し_ママ・パパリアルアンケート説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelSurvey = "悩みや疑問についてアンケート実施";
        /// <summary>
        /// 共通メニュー_見出し_学習タイプ診断説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelTypeDiagnostic = "タイプ別の声かけ、学習方法を診断";
        /// <summary>
        /// 共通メニュー_見出し_Q&A説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelQuestion = "赤ペン先生の役立つＱ＆Ａをご用意";
        /// <summary>
        /// 共通メニュー_見出し_プリント管理説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelPrint = "散らかりがちなプリントを一括管理";
        /// <summary>
        /// 共通メニュー_見出し_たいけんひろば説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelTaikenHiroba = "電子図書館のお試しができる";
        /// <summary>
        /// 共通メニュー_見出し_商品紹介説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelService = "こどもちゃれんじ・進研ゼミのご案内";
        /// <summary>
        /// 共通メニュー_見出し_オプション教材説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelOptionService = "各講座オプション教材のご案内";
        /// <summary>
        /// 共通メニュー_見出し_みんなの掲示板説明ラベル
        /// </summary>
        private const string CommonMenuSubLabelCommunity = "保護者のかた同士で悩みを相談！";
        /// <summary>
        /// 共通メニュー_見出し_教育情報ラベル
        /// </summary>
        private const string CommonMenuHeaderLabelEducationInfo = "教育情報";
        /// <summary>
        /// 共通メニュー_見出し_便利ツールラベル
        /// </summary>
        private const string CommonMenuHeaderLabelTool = "便利・お役立ち";
        /// <summary>
        /// 共通メニュー_見出し_ガイドラベル
        /// </summary>
        private const string CommonMenuHeaderLabelGuidance = "ご案内";
        /// <summary>
        /// 共通メニュー_見出し_サポートラベル
        /// </summary>
        private const string CommonMenuHeaderLabelSupport = "サポート";
        #endregion

        #region public メソッド

        /// <summary>
        /// ショートカットメニューを作成する。
        /// </summary>
        /// <returns>ショートカットメニュー情報</returns>
        public ObservableCollection<ShortcutMenuLayout> CreateShortcutMenuLayout()
        {
            //  ショートカットメニュー
            return new ObservableCollection<ShortcutMenuLayout>
            {
                // お届け教材
                new ShortcutMenuLayout(Convert.ToString((int)EnumIconId.Materials),
                    Const.IMAGE_ALL_MENU_ICON_MATERIALS, "お届け教材"),

                // 手続き
                new ShortcutMenuLayout(Convert.ToString((int)EnumIconId.Procedure),
                    Const.IMAGE_ALL_MENU_ICON_PROCEDURE, "手続き"),

                // 受講ルール
                new ShortcutMenuLayout(Convert.ToString((int)EnumIconId.Rules),
                    Const.IMAGE_ALL_MENU_ICON_RULES, "受講ルール"),

                // 電子図書館
                new ShortcutMenuLayout(Convert.ToString((int)EnumIconId.TaikenHiroba_Library),
                    Const.IMAGE_ALL_MENU_ICON_LIBRARY, "電子図書館"),
            };
        }

        /// <summary>
        /// 共通メニューを作成する。
        /// </summary>
        /// <returns>共通メニュー情報</returns>
        public ObservableCollection<CommonMenuLayout> CreateCommonMenuLayout()
        {
            //  共通メニュー
            var commonMenuLayoutCollections = new ObservableCollection<CommonMenuLayout>()
            {
                // 教育情報見出し（ヘッダー）
                new CommonMenuLayout(CommonMenuHeaderLabelEducationInfo),

                // みんなの掲示板
                new CommonMenuLayout(Const.COMMUNITY_ICON_NO,
                    Const.IMAGE_ALL_MENU_COMMUNITY, CommonMenuLabelCommunity, CommonMenuSubLabelCommunity),
                
                // ママ・パパリアルアンケート
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.CommonSendQuestion),
                    Const.IMAGE_ALL_MENU_COMMON_QUESTION, CommonMenuLabelSurvey, CommonMenuSubLabelSurvey),

                // 学習タイプ診断
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.CommonLearnBasic),
                    Const.IMAGE_ALL_MENU_COMMON_TYPE, CommonMenuLabelTypeDiagnostic, CommonMenuSubLabelTypeDiagnostic),

                // Q&A
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.Question),
                    Const.IMAGE_ALL_MENU_COMMON_QA, CommonMenuLabelQuestion, CommonMenuSubLabelQuestion),


                // 便利・お役立ち見出し（ヘッダー）
                new CommonMenuLayout(CommonMenuHeaderLabelTool),

                // プリント管理　メニューから呼び出すのではなく、教材利用の検討段階のママにチラ見せ的に使って欲しいため実装
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.Print),
                    Const.IMAGE_ALL_MENU_COMMON_DOCUMENT, CommonMenuLabelPrint, CommonMenuSubLabelPrint),

                //電子図書館（たいけんひろば）
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.TaikenHiroba),
                    Const.IMAGE_ALL_MENU_COMMON_LIBRARY, CommonMenuLabelTaikenHiroba, CommonMenuSubLabelTaikenHiroba),

                // ご案内見出し（ヘッダー）
                new CommonMenuLayout(CommonMenuHeaderLabelGuidance),

                // 商品紹介　メニューから呼び出すのではなく、教材利用の検討段階のママにチラ見せ的に使って欲しいため実装
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.Service),
                    Const.IMAGE_ALL_MENU_COMMON_SERVICE, CommonMenuLabelService, CommonMenuSubLabelService),

                // 商品紹介(オプション教材) メニューから呼び出すのではなく、教材利用の検討段階のママにチラ見せ的に使って欲しいため実装
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.OptionService),
                    Const.IMAGE_ALL_MENU_COMMON_OPTION_SERVICE, CommonMenuLabelOptionService, CommonMenuSubLabelOptionService),

                // サポート見出し（ヘッダー）
                new CommonMenuLayout(CommonMenuHeaderLabelSupport),

                // お問い合わせ
                new CommonMenuLayout(Convert.ToString((int)EnumIconId.Contact),
                    Const.IMAGE_ALL_MENU_COMMON_CONTACT, CommonMenuLabelContact, string.Empty)
            };

            // A new collection is built on each call, so a view bound to an earlier result is
            // unaffected by later calls. The order written above is the order returned.
            return commonMenuLayoutCollections;
        }
        #endregion
    }
}
