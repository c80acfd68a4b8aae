/*
 * Builds the main account registration request from values held in the settings and app cache
 * services before sign-up, and clears those values afterwards.
 * GetAccountMainRegistrationRequestData reads the cached phone number and SMS code together with
 * the no-auth parent serial, token, address code, interests, read notices, favorites and children,
 * and fills in defaults where nothing was stored. ResetSettingData empties the phone number, SMS
 * code, no-auth data and community favorite questions. It must therefore run after the request is
 * built, or the request would carry empty values. IsTransitionToMemberChildLogin only inspects the
 * cached transition destination.
 */
using System.Collections.Generic;
using System.Linq;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Account;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    ///  会員登録パスワード作成画面のヘルパークラス
    /// </summary>
    public class PasswordCreateViewModelHelper
    {
        private ISettingsService settingsService;
        private IAppCacheService appCacheService;

        public PasswordCreateViewModelHelper()
        {
            settingsService = ViewModelLocator.Resolve<ISettingsService>();
            appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        }

        /// <summary>
        /// 会員登録会員登録証提示後、子ログイン作成画面へのサインイン画面からの遷移か判定する処理
        /// </summary>
        /// <returns> true:サインイン画面から子ログイン作成のフローの遷移 </returns>
        public bool IsTransitionToMemberChildLogin()
        {
            // 学習状況の累計数・タッチ数、手続き、配布教材、ホームチュートリアルの場合はtrueを返す
            if (appCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.Procedure ||
                appCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituation ||
                appCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituationTouch ||
                appCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.DeliveredTeachingMaterials ||
                appCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.HomeTutorial)
            {
                return true;
            }

            // Any destination other than the five listed returns false.
            return false;
        }

        /// <summary>
        /// 会員登録用リクエスト生成
        /// </summary>
        public AccountMainRegistrationRequestModel GetAccountMainRegistrationRequestData(string password)
        {
            // 親キー発行が行われていない場合はデフォルト値の状態をセットする
            if (string.IsNullOrEmpty(settingsService.NoAuthAddressCode))
            { 
                // This writes the default back into settings, so it persists beyond this call and
                // is not used only in this request.
                settingsService.NoAuthAddressCode = "0000000000";
            }

            // デフォルトの興味関心コードを入力する
            var interestList = JsonHelper.DeserializeFromJson<List<InterestTypeModel>>(settingsService.NoAuthInterestCodeList);

            // 変更ない場合はデフォルトのリストを送信する
            if (interestList == null)
            {
                // A null deserialization result is replaced by a one-entry list whose interest
                // code is "00".
                interestList = new List<InterestTypeModel>();
                var noInterest = new InterestTypeModel();
                noInterest.InterestTypeCode = "00";
                interestList.Add(noInterest);
            }

            // デフォルトの既読お知らせリストを入力する
            var readedNoticeList = JsonHelper.DeserializeFromJson<List<string>>(settingsService.NoAuthReadedNoticeList);

            // 変更ない場合はデフォルトのリストを送信する
            if (readedNoticeList == null)
            {
                readedNoticeList = new List<string>();
            }

            // 重複を削除する
            var readedNoticeRemoveDuplicate = new List<string>();

            // Keeps first occurrences in their original order and drops nulls; e.g. ["a", null,
            // "b", "a"] becomes ["a", "b"].
            foreach (var readed in readedNoticeList)
            {
                if (readed != null)
                { 
                    if (readedNoticeRemoveDuplicate.IndexOf(readed) == -1)
                    {
                        readedNoticeRemoveDuplicate.Add(readed);
                    }
                }
            }

            // お気に入りのえいごノートリスト
            var favoriteEducationContentsInfoList = new List<FavoriteEducationContentsInfoListModel>();

            // Each stored favorite becomes one request entry, and its CreateDate is sent as the
            // registration timestamp.
            foreach(var favorite in AccountUtil.GetNoAuthFavoriteList())
            {
                var model = new FavoriteEducationContentsInfoListModel
                {
                    ContentSeqNo = favorite.ContentSeqNo,
                    RegistrationDateAndTime = favorite.CreateDate
                };

                favoriteEducationContentsInfoList.Add(model);
            }

            // A null deserialization result falls back to an empty list, so the loop below always
            // has a list to iterate.
            var favoriteQuestionList = JsonHelper.DeserializeFromJson<List<FavoriteQuestionInfoModel>>(settingsService.CommunityFavoriteQuestions) ?? new List<FavoriteQuestionInfoModel>();
            var distinctFavoriteQuestionInfoList = new List<FavoriteQuestionInfoModel>();

            // Entries are de-duplicated by QueSqNo and the first one is kept; e.g. QueSqNo values
            // 5, 7, 5 yield entries for 5 and 7.
            foreach (var favoriteQuestion in favoriteQuestionList)
            {
                // 重複がないことを確認し、あればスキップ
                var exists = distinctFavoriteQuestionInfoList.Any(x => x.QueSqNo == favoriteQuestion.QueSqNo);
                if (!exists)
                {
                    distinctFavoriteQuestionInfoList.Add(favoriteQuestion);
                }
            }

            // Phone number and SMS code come from the app cache. The other fields come from
            // settings or from the lists built above.
            var requestData = new AccountMainRegistrationRequestModel
            {
                PhoneNumber = appCacheService.PhoneNumber,
                SmsAuthCode = appCacheService.SmsCode,
                Password = password,
                ParentSerial = settingsService.NoAuthParentSerial,
                ParentSerialCheckToken = settingsService.NoAuthAuthenticationToken,
                AddressCode = settingsService.NoAuthAddressCode,
                Interest = interestList,
                ReadedNoticeList = readedNoticeRemoveDuplicate,
                ChildrenList = GetAccountMainRegistrationChildData(),
                FavoriteEducationContentsInfoList = favoriteEducationContentsInfoList,
                FavoriteQuestionInfoList = distinctFavoriteQuestionInfoList
            };

            return requestData;
        }

        /// <summary>
        /// 1アカ→2アカ移行時のデータ保持用変数の値を消す
        /// </summary>
        public void ResetSettingData()
        {
            appCacheService.PhoneNumber = string.Empty;
            appCacheService.SmsCode = string.Empty;
            AccountUtil.ResetNoAuthSettingData();
            settingsService.CommunityFavoriteQuestions = string.Empty;
        }

        /// <summary>
        /// 会員登録用の子供リストを生成
        /// </summary>
        private List<AccountMainRegistrationChildModel> GetAccountMainRegistrationChildData()
        {
            // Each child from AccountUtil.GetNoAuthChildren maps to one entry in the same order.
            // SchoolYear is sent as TargetGradeCode and StyleCode as StyleType. With no children,
            // the result is an empty list.
            var childrenData = new List<AccountMainRegistrationChildModel>();

            // 子供リストが空配列で渡るとエラーになるのでnullかどうかの条件は除外
            var childModelList = AccountUtil.GetNoAuthChildren();

            foreach (var child in childModelList)
            {
                var model = new AccountMainRegistrationChildModel();
                model.AppSerial = child.AppSerial;
                model.NickName = child.NickName;
                model.TargetGradeCode = child.SchoolYear;
                model.StyleType = child.StyleCode;
                childrenData.Add(model);
            }

            return childrenData;
        }
    }
}
