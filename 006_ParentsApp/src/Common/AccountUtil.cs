/*
 * Gives screens one way to read and write account data for two kinds of user. When the app cache's
 * IsNoAuth is set, everything comes from JSON strings kept in the settings service; otherwise
 * family-key data comes from the family-key service. Each method resolves its services from
 * ViewModelLocator on every call, so the class holds no state of its own. List helpers read the
 * whole stored list, change it in memory, then write the whole list back. InitializeNoAuth fills
 * defaults and ResetNoAuthSettingData blanks them, while the terms and session helpers adjust
 * agreement flags, the stored session and the access token.
 */
using Newtonsoft.Json;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services.Analytics;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Auth;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;

namespace ParentsApp.Common
{
    /// <summary>
    /// アカウント情報ユーティリティクラス
    /// </summary>
    public static class AccountUtil
    {
        /// <summary>
        /// Pop家族鍵情報取得
        /// </summary>
        /// <returns></returns>
        public static async Task<FamilyKeyInfoResponseDataModel> PopFamilyKeyInfoAsync()
        {
            // The cache's IsNoAuth flag alone picks the branch: local settings for non-members,
            // the family-key service for members.
            IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

            // 非会員だったら
            if (appCacheService.IsNoAuth)
            {
                // APIに通信せず、家族鍵情報を返却
                await Task.Delay(10);
                // The family-key info is built only from stored settings, in the same model shape
                // the member path returns, so callers handle both cases alike.
                return CreateNonAuthFamilyKeyInfo();
            }

            // 会員だったら

            IFamilyKeyService familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
            // The member path hands the call straight to the service's Pop variant, with no
            // session id, unlike GetFamilyKeyInfoAsync below.
            return await familyKeyService.PopFamilyKeyInfoAsync();
        }

        /// <summary>
        /// 家族鍵情報取得
        /// </summary>
        /// <returns></returns>
        public static async Task<FamilyKeyInfoResponseDataModel> GetFamilyKeyInfoAsync()
        {
            IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

            // 非会員だったら
            if (appCacheService.IsNoAuth)
            {
                // APIに通信せず、家族鍵情報を返却
                await Task.Delay(10);
                return CreateNonAuthFamilyKeyInfo();
            }

            // 会員だったら

            IAuthService authService = ViewModelLocator.Resolve<IAuthService>();
            IFamilyKeyService familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();

            // The Id of the session returned here names the member for the service call on the
            // next line.
            SessionModel session = authService.PopSessionKey(true);
            return await familyKeyService.GetFamilyKeyInfoAsync(session.Id);
        }

        /// <summary>
        /// 非会員時の子ども情報取得
        /// </summary>
        /// <returns></returns>
        public static List<ChildKeyInfoModel> GetNoAuthChildren()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            string childrenJson = settingsService.NoAuthChildren;
            // A null or empty stored string counts as "nothing saved", so callers get an empty
            // list they can add to without a null check.
            if (string.IsNullOrEmpty(childrenJson))
            {
                return new List<ChildKeyInfoModel>();
            }

            return JsonHelper.DeserializeFromJson<List<ChildKeyInfoModel>>(childrenJson);
        }

        /// <summary>
        /// 非会員時の子ども情報保存
        /// </summary>
        public static void SetNoAuthChildren(List<ChildKeyInfoModel> children)
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // A null list is ignored and the JSON saved earlier stays; an empty list is saved as
            // an empty JSON list.
            if (children != null)
            {
                settingsService.NoAuthChildren = JsonHelper.SerializeToJson(children);
            }
        }

        /// <summary>
        /// 非会員時の関心分野情報取得
        /// </summary>
        /// <returns></returns>
        public static List<InterestTypeModel> GetNoAuthInterests()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            string interestCodeListJson = settingsService.NoAuthInterestCodeList;
            if (string.IsNullOrEmpty(interestCodeListJson))
            {
                return new List<InterestTypeModel>();
            }

            return JsonHelper.DeserializeFromJson<List<InterestTypeModel>>(interestCodeListJson);
        }

        /// <summary>
        /// 非会員時の関心分野情報保存
        /// </summary>
        public static void SetNoAuthInterests(List<InterestTypeModel> interests)
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();
            // The list is serialized as given, with no null check here, unlike SetNoAuthChildren.
            settingsService.NoAuthInterestCodeList = JsonHelper.SerializeToJson(interests);
        }

        /// <summary>
        /// 非会員時の既読お知らせ情報取得
        /// </summary>
        public static List<string> GetNoAuthReadNewsList()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            string noticeCodeListJson = settingsService.NoAuthReadedNoticeList;
            if (string.IsNullOrEmpty(noticeCodeListJson))
            {
                return new List<string>();
            }

            return JsonHelper.DeserializeFromJson<List<string>>(noticeCodeListJson);
        }

        /// <summary>
        /// 非会員時お知らせ表示リストを追加する
        /// </summary>
        /// <param name="readNews"></param>
        public static void AddNoAuthReadNewsList(string readNews)
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // The stored list is read in full and written back in full, so concurrent callers each
            // overwrite the whole value.
            List<string> ReadNewsList = AccountUtil.GetNoAuthReadNewsList();

            //リストに指定された該当お知らせ情報が既に存在する場合、追加を行わない
            if (ReadNewsList != null && ReadNewsList.IndexOf(readNews) != -1)
            {
                return;
            }

            // The IndexOf check above makes the list act as a set: adding "A" to ["A"] returns
            // early and leaves it as ["A"].
            ReadNewsList.Add(readNews);

            settingsService.NoAuthReadedNoticeList = JsonHelper.SerializeToJson(ReadNewsList);
        }

        /// <summary>
        /// 非会員情報を初期化する、同意前のアプリアカウント画面で使用する
        /// </summary>
        public static void InitializeNoAuth()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // 都道府県ランキングで未選択を選択中に表示する
            if (string.IsNullOrEmpty(settingsService.NoAuthPrefCode))
            {
                // Defaults are written only where a value is empty, so calling this again keeps
                // choices the user already made.
                settingsService.NoAuthPrefCode = PrefectureType.NotSelect.Value;
            }

            // 住所コードが保存されていない場合は、初期化する
            if (string.IsNullOrEmpty(settingsService.NoAuthAddressCode))
            {
                // The fixed ten-character zero code is stored only when no address code has been
                // saved.
                settingsService.NoAuthAddressCode = "0000000000";
            }

            //関心分野情報が保存されていない場合は、初期化する
            List<InterestTypeModel> interests = GetNoAuthInterests();

            // 登録されている関心分野がなければ補完
            if (interests.Count == 0)
            {
                // One NotSelect interest is seeded so later reads see a single placeholder entry;
                // it is saved only when the stored list was empty.
                InterestTypeModel interestType = new InterestTypeModel()
                {
                    InterestTypeCode = InterestType.NotSelect.Value
                };
                interests.Add(interestType);

                SetNoAuthInterests(interests);
            }
        }

        /// <summary>
        /// 未同意でしまじろアカウントログインした場合、セッション情報とログイン情報をクリアする
        /// 同意していなければクリアする
        /// </summary>
        public static void ClearBrarerenSessionIfNeeded()
        {
            IAuthService authService = ViewModelLocator.Resolve<IAuthService>();
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // Any exception is swallowed; if PushSession throws, IsBrarerenLoginAndNotAgreed is
            // not reset and the next call tries again.
            try
            {
                // しまじろアカウントから未同意でログインした時のセッション＆認証トークンをクリアする
                if (settingsService.IsBrarerenLoginAndNotAgreed)
                {
                    // The session and token are cleared only while the terms are still unagreed,
                    // but the login flag is reset in both cases, so this runs once per such login.
                    if (!settingsService.IsTermAgreed)
                    {
                        // セッションを保持しているため、空にして再度登録
                        authService.PushSession(null);
                        // 認証トークンを保持しているため、空にして再度登録
                        settingsService.AuthAccessToken = null;
                    }

                    // フラグをFALSE
                    settingsService.IsBrarerenLoginAndNotAgreed = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 非会員時アプリアカウント設定を全て初期化する
        /// </summary>
        public static void ResetNoAuthSettingData()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // Every non-member key listed here is blanked, but NoAuthFavoriteArticleList is not;
            // afterwards the Get helpers return empty lists and InitializeNoAuth can refill the
            // defaults.
            settingsService.NoAuthParentSerial = string.Empty;
            settingsService.NoAuthAuthenticationToken = string.Empty;
            settingsService.NoAuthAddressCode = string.Empty;
            settingsService.NoAuthInterestCodeList = string.Empty;
            settingsService.NoAuthReadedNoticeList = string.Empty;
            settingsService.NoAuthChildren = string.Empty;
            settingsService.NoAuthPrefCode = string.Empty;
            settingsService.NoAuthZipCode = string.Empty;
        }

        /// <summary>
        /// 会員登録や非会員登録されていれば利用規約ステートを更新
        /// </summary>
        public static void UpdateStateTermsIfNeeded()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            // STEP1: すでに利用規約同意済みの場合は、処理しないことにする
            if (settingsService.IsTermAgreed)
            {
                // Once agreement is recorded the method does nothing, so it is cheap to call
                // often.
                return;
            }

            try
            {
                IAuthService authService = ViewModelLocator.Resolve<IAuthService>();
                // Either a session id or a stored access token is taken as proof of agreement; any
                // exception is swallowed, leaving IsTermAgreed false so a later call retries.
                SessionModel session = authService.PopSessionKey(true);

                // STEP2: セッションIDもしくは認証トークン登録されている場合は、利用規約同意済みにする ※システム要件的には、（同意状況）がないのに（セッションID）があるのは、おかしいので。
                if (!string.IsNullOrEmpty(session?.Id) || !string.IsNullOrEmpty(settingsService?.AuthAccessToken))
                {
                    // Agreement is recorded together with the tutorial and badge flags below, so a
                    // user found to be registered does not see those first-run hints.
                    settingsService.IsTermAgreed = true;

                    // 親向けページチュートリアル済みフラグを、Trueに設定する。
                    settingsService.IsTutorialDisplayed = true;
                    settingsService.IsBeforeTappingMyPageIcon = 0;
                    settingsService.IsShownBadgeChildEditButton = false;
                    settingsService.IsShownBadgeAccountDeliveryInfoButton = false;
                    settingsService.IsShownBadgeAccountInfoButton = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 非会員で保存しているお気に入り記事情報を取得する
        /// </summary>
        public static List<FavoriteListNoAuthModel> GetNoAuthFavoriteList()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();
            // An empty or null stored string gives an empty list, as in the other Get helpers.
            string favArticleJson = settingsService.NoAuthFavoriteArticleList;
            if (string.IsNullOrEmpty(favArticleJson))
            {
                return new List<FavoriteListNoAuthModel>();
            }

            return JsonHelper.DeserializeFromJson<List<FavoriteListNoAuthModel>>(favArticleJson);
        }

        /// <summary>
        /// 非会員で保存しているお気に入り記事情報を登録をする
        /// </summary>
        public static void SetNoAuthFavoriteList(List<FavoriteListNoAuthModel> favoriteList)
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();
            // The whole favorites list is replaced; the add and remove helpers below call this
            // after changing the list they just read.
            settingsService.NoAuthFavoriteArticleList = JsonHelper.SerializeToJson(favoriteList);
        }

        /// <summary>
        /// 非会員で保存しているお気に入り記事情報を削除をする
        /// </summary>

        public static void RemoveNoAuthFavoriteList(string contentSeqNo)
        {
            //現在の保存しているお気に入り記事情報を取得をする
            List<FavoriteListNoAuthModel> favObjList = GetNoAuthFavoriteList();

            //リストから指定された該当記事のお気に入り情報を削除をする
            favObjList.RemoveAll(x => x.ContentSeqNo == contentSeqNo);

            //保存内容を編集した後のお気に入り記事情報を保存をする
            SetNoAuthFavoriteList(favObjList);
        }

        /// <summary>
        /// 非会員で保存しているお気に入り記事情報を追加をする
        /// </summary>

        public static void AddNoAuthFavoriteList(string contentSeqNo)
        {
            //現在の保存しているお気に入り記事情報を取得をする
            List<FavoriteListNoAuthModel> favObjList = GetNoAuthFavoriteList();

            //リストに記事コンテンツシーケンス番号が既に存在する場合、追加を行わない
            if (favObjList.Exists(x => x.ContentSeqNo == contentSeqNo))
            {
                // The check keeps at most one entry per ContentSeqNo; a new entry gets the current
                // local time as its CreateDate, in yyyyMMddHHmmss form.
                return;
            }

            //非会員のお気に入り記事情報を組み立てる
            var favObjData = new FavoriteListNoAuthModel()
            {
                ContentSeqNo = contentSeqNo,
                CreateDate = DateTime.Now.ToString("yyyyMMddHHmmss")
            };

            //お気に入りリストに該当情報を追加
            favObjList.Add(favObjData);

            //保存内容を編集した後のお気に入り記事情報を保存をする
            SetNoAuthFavoriteList(favObjList);
        }

        #region private methods
        /// <summary>
        /// The member response model is filled from non-member settings, with ApplicationKubun
        /// fixed to one constant.
        /// </summary>
        private static FamilyKeyInfoResponseDataModel CreateNonAuthFamilyKeyInfo()
        {
            ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

            FamilyKeyInfoResponseDataModel familyKeyInfo = new FamilyKeyInfoResponseDataModel();
            familyKeyInfo.ParentSerial = settingsService.NoAuthParentSerial;
            familyKeyInfo.ApplicationKubun = Const.APPKUBUN_MANABI;
            // Interests and children come through the Get helpers, so these are empty lists when
            // nothing has been saved.
            familyKeyInfo.Interests = GetNoAuthInterests();
            familyKeyInfo.AddressCode = settingsService.NoAuthAddressCode;
            familyKeyInfo.PrefCode = settingsService.NoAuthPrefCode;
            familyKeyInfo.Children = GetNoAuthChildren();

            return familyKeyInfo;
        }
        #endregion
    }
}
