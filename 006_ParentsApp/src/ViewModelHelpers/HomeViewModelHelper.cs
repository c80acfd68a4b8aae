/*
 * Supports view models with four kinds of work: sending Tealium analytics events, registering and
 * running field validation rules, turning school-year, style, menu-icon and question codes into
 * values the UI shows, and building the randomized customer number used by the contact form. The
 * constructor resolves the settings, navigation and family-key services from ViewModelLocator, and
 * later calls reuse them. Event methods that report a logged-in user await the family-key service
 * for the parent serial. Otherwise they read NoAuthParentSerial from settings. Most event methods
 * wrap their work in a catch-all, so a failed measurement does not reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Banner;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Password;
using ParentsApp.Models.Measure;
using ParentsApp.Models.Question;
using ParentsApp.Models.Types;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels;


namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// ホーム画面のViewModelHelper
    /// </summary>
    public class HomeViewModelHelper
    {
        /// <summary>
        /// SettingsServiceDI
        /// </summary>
        private ISettingsService _settingsService;

        /// <summary>
        /// NavigationServiceDI
        /// </summary>
        private INavigationService _navigationService;

        /// <summary>
        /// FamilyKeyServiceDI
        /// </summary>
        private IFamilyKeyService _familyKeyService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HomeViewModelHelper()
        {
            // Each service is resolved once when the helper is built and reused by every later
            // call on this instance.
            _settingsService = ViewModelLocator.Resolve<ISettingsService>();
            _navigationService = ViewModelLocator.Resolve<INavigationService>();
            _familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
        }

        /// <summary>
        /// 子供追加画面に遷移する
        /// </summary>
        public async Task NavigateToAddChildViewAsync()
        {
            // 子供追加画面へ遷移する
            await _navigationService.NavigateToAsync<AddChildViewModel>();
        }

        #region Tealiumイベント
        /// <summary>
        /// 閲覧時Tealium
        /// </summary>
        public async Task MeasureEvent(string uri, string webviewEventName)
        {
            // The event is sent only when a family key with a non-empty ParentSerial is returned;
            // otherwise the method ends without an event. An exception from the lookup or from
            // tracking is swallowed by the empty catch.
            try
            {
                var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                if (familyKey != null && !string.IsNullOrEmpty(familyKey.ParentSerial))
                {
                    //閲覧URLにUIDと遷移様態をパラメーターとして付与する。
                    var queryParams = "s_app_id=" + $"{familyKey.ParentSerial}&transit=app";
                    // The tracked URL is the viewed uri with the query added by
                    // UriHelper.CombineQuery. For ParentSerial P1 the added query text is
                    // s_app_id=P1&transit=app.
                    TealiumSettings.TrackEvent(webviewEventName, new Dictionary<string, object>
                    {
                        { "webviewURL", UriHelper.CombineQuery(uri, queryParams) },
                    });
                }
            }
            catch (Exception)
            {
               ;
            }
        }

        /// <summary>
        /// Nothing is awaited here, so TrackEvent runs before the method returns. An exception from
        /// it is stored in the returned Task instead of being thrown at the call site. The event
        /// carries the one key/value pair the caller passes.
        /// </summary>
        public async Task MeasureEventAdvice(string eventName, string key, string value)
        {
            TealiumSettings.TrackEvent(eventName, new Dictionary<string, object>
            {
                { key, value },
            });
        }
        /// <summary>
        /// The event is sent with a null parameter dictionary. As in MeasureEventAdvice there is no
        /// try, so a tracking exception ends up in the returned Task.
        /// </summary>
        public async Task MeasureEventWithoutParam(string eventName)
        {
            TealiumSettings.TrackEvent(eventName, null);
        }

        /// <summary>
        /// 閲覧時Tealium
        /// </summary>
        public async Task ArticleMeasureEvent(
            string eventName,
            string contentId,
            string contentTitle,
            string contentCategory,
            string interest,
            string childGrade,
            string url,
            string childId,
            bool isLogin)
        {

            // The parameters are built, UID is added, then the event is tracked, all inside one
            // try. A failure at any step means no event is sent and nothing reaches the caller.
            try
            {
                Dictionary<string, object> eventKeyValue = new Dictionary<string, object>
                {
                   { "content_id", contentId },
                   { "content_title", contentTitle },
                   { "content_category", contentCategory },
                   { "interest", interest },
                   { "child_grade", childGrade },
                   { "content_url", url },
                   { "child_id", childId },
                };

                // The UID source depends on login state. A logged-in user gets the parent serial
                // from the awaited family-key lookup, and anyone else gets the NoAuthParentSerial
                // stored in settings.
                if (isLogin)
                {
                    var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var uid = familyKey.ParentSerial;
                    eventKeyValue.Add("UID", uid);
                }
                else
                {
                    eventKeyValue.Add("UID", _settingsService.NoAuthParentSerial);
                }
               

                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch
            {
                // Tealiumの例外
                ;
            }
        }

        /// <summary>
        /// 非常時アラート専用Tealium用メソッド
        /// </summary>
        public async Task EmergensyArticleMeasureEvent(
            string eventName,
            string contentId,
            string contentTitle,
            string childId,
            bool isLogin)
        {

            try
            {
                // This uses a smaller key set than ArticleMeasureEvent: only content id, title and
                // child id, then UID by the same login rule.
                Dictionary<string, object> eventKeyValue = new Dictionary<string, object>
                {
                   { "content_id", contentId },
                   { "content_title", contentTitle },
                   { "child_id", childId },
                };

                if (isLogin)
                {
                    var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var uid = familyKey.ParentSerial;
                    eventKeyValue.Add("UID", uid);
                }
                else
                {
                    eventKeyValue.Add("UID", _settingsService.NoAuthParentSerial);
                }


                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch
            {
                // Tealiumの例外
                ;
            }
        }

        /// <summary>
        /// QA記事閲覧時Tealium
        /// </summary>
        public async Task QAArticleMeasureEvent(
            string eventName,
            string contentId,
            string contentTitle,
            string contentCategory,
            string url,
            string childId,
            bool isLogin)
        {

            try
            {
                // The keys are the same as ArticleMeasureEvent without interest and child_grade;
                // UID follows the same login rule.
                Dictionary<string, object> eventKeyValue = new Dictionary<string, object>
                {
                   { "content_id", contentId },
                   { "content_title", contentTitle },
                   { "content_category", contentCategory },
                   { "content_url", url },
                   { "child_id", childId },
                };
                if (isLogin)
                {
                    var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var uid = familyKey.ParentSerial;
                    eventKeyValue.Add("UID", uid);
                }
                else
                {
                    eventKeyValue.Add("UID", _settingsService.NoAuthParentSerial);
                }

                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch
            {
                // Tealiumの例外
                ;
            }
        }

        /// <summary>
        /// バナーTealium
        /// </summary>
        public async Task BannerArticleMeasureEvent(
            string eventName,
            string contentId,
            string bannerId,
            string contentTitle,
            string url,
            string bannerDisplay,
            string bannerRotation,
            string childGrade,
            string childStyle,
            string childId,
            bool isLogin,
            IEnumerable<ApproachTagMeasurementModel> contentTags = null)
        {
            try
            {
                // Banner events send bannerset_id, banner_display, banner_rotation and child_style
                // alongside the usual content keys.
                Dictionary<string, object> eventKeyValue = new Dictionary<string, object>
                {
                    { "content_id", contentId },
                    { "bannerset_id", bannerId },
                    { "content_title", contentTitle },
                    { "content_url", url },
                    { "banner_display", bannerDisplay },
                    { "banner_rotation", bannerRotation },
                    { "child_grade", childGrade },
                    { "child_style", childStyle },
                    { "child_id", childId },
                };

                if (isLogin)
                {
                    var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var uid = familyKey.ParentSerial;
                    eventKeyValue.Add("UID", uid);
                }
                else
                {
                    eventKeyValue.Add("UID", _settingsService.NoAuthParentSerial);
                }

                // The content-tags key is added only when GetHasContentTags returns true for the
                // passed tags, which default to null. The value is whatever GetContentTagsValue
                // builds from those tags.
                if (MeasureContentModel.GetHasContentTags(contentTags))
                {
                    eventKeyValue.Add(MeasureType.ContentTags, MeasureContentModel.GetContentTagsValue(contentTags));
                }

                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch
            {
                // Tealiumの例外
                ;
            }
        }

        /// <summary>
        /// 会員etcステータス別閲覧時Tealium
        /// </summary>
        public async Task MemberPaswordMeasureEvent(string eventName, PasswordPopupRequestModel model, ChildKeyInfoModel child,bool isLogin)
        {
            //子供の年間学年取得
            var schoolYearValue = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();

            //バナーやイに流れるイベントは、Content_IDがないのでBannerSerialを返す
            var contentId = GetcontentId(model);

            // The grade conversion and GetcontentId above run before this try, so an exception
            // from them, such as a failed cast in GetcontentId, reaches the caller. Failures from
            // here on are recorded to Crashlytics instead.
            try
            {
                // content_url comes from the popup request, while grade, style and child id come
                // from the child record.
                Dictionary<string, object> eventKeyValue = new Dictionary<string, object>
                {
                   { "content_id", contentId },
                   { "content_url", model.URL },
                   { "child_grade", schoolYearValue },
                   { "child_style", child.StyleCode },
                   { "child_id", child.ChildSerial },
                };

                if (isLogin)
                {
                    var familyKey = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var uid = familyKey.ParentSerial;
                    eventKeyValue.Add("UID", uid);
                }
                else
                {
                    eventKeyValue.Add("UID", _settingsService.NoAuthParentSerial);
                }
               
                TealiumSettings.TrackEvent(eventName, eventKeyValue);

            }
            catch (Exception e)
            {
                // Tealiumの例外
                ;
                // The null-conditional call skips recording when no Crashlytics service is
                // registered with DependencyService.
                Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>()?.RecordException(e);

            }
        }
        #endregion

        /// <summary>
        /// メールアドレス変更画面のバリデーション設定を実施
        /// </summary>
        /// <param name="email"></param>
        /// <param name="emailConfirm"></param>
        public void AddValidations(ValidatableObject<string> email, ValidatableObject<string> emailConfirm)
        {
            // Rules are appended, so calling this twice on the same objects registers each rule
            // twice. Email gets the required rule and then the format rule; the confirmation gets
            // the required rule and then the match rule.
            email.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR,
            });
            email.Validations.Add(new EmailRule<string>
            {
                ValidationMessage = Const.EMAIL_VALIDATION_FORMAT_ERROR,
            });

            emailConfirm.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR,
            });
            // The match rule is given the email field object itself as TargetString, which ties
            // the confirmation check to that field.
            emailConfirm.Validations.Add(new IsStringEqualRule<string>
            {
                TargetString = email,
                ValidationMessage = Const.EMAIL_VALIDATION_MISMATCH_ERROR,
            });
        }

        /// <summary>
        /// パスワードレスログイン入力画面のバリデーション設定を実施
        /// </summary>
        /// <param name="password"></param>
        public void AddValidations(ValidatableObject<string> password)
        {
            // The password gets the required rule followed by the PasswordZemiMemberRule format
            // rule, in that order.
            password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR,
            });
            password.Validations.Add(new PasswordZemiMemberRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR,
            });
        }

        /// <summary>
        /// メールアドレス入力画面のバリデーションを実行し、最終的なバリデーション結果を返却する
        /// </summary>
        /// <param name="email"></param>
        /// <param name="emailConfirm"></param>
        /// <returns>バリデーション確認結果(エラーなし:true エラーあり:false)</returns>
        public bool Validate(ValidatableObject<string> email, ValidatableObject<string> emailConfirm)
        {
            // Both results are stored before they are combined, so each field's rules run and
            // update its state even when the other field fails. Combining the calls inline with &&
            // would skip the confirmation check after a bad email.
            var isValidEmail = ValidateEmail(email);
            var isValidEmailConfirm = ValidateEmailConfirm(emailConfirm);

            return isValidEmail && isValidEmailConfirm;
        }

        /// <summary>
        /// ログイン入力画面のバリデーションを実行し、最終的なバリデーション結果を返却する
        /// </summary>
        /// <param name="password"></param>
        /// <returns>バリデーション確認結果(エラーなし:true エラーあり:false)</returns>
        public bool ValidateLogin(ValidatableObject<string> password)
        {
            // Password is the only field checked here, so its result is the whole result.
            var isValidPassword = ValidatePassword(password);

            return isValidPassword;
        }

        /// <summary>
        /// パスワード入力画面のバリデーションを実行し、最終的なバリデーション結果を返却する
        /// </summary>
        /// <param name="password"></param>
        /// <returns>バリデーション確認結果(エラーなし:true エラーあり:false)</returns>
        public bool ValidatePassword(ValidatableObject<string> password)
        {
            // Validate performs validation using all validations and returns a boolean informing if the validation passed or not.
            return !string.IsNullOrEmpty(password.Value) && password.Validate();
        }

        /// <summary>
        /// メールアドレス入力画面のバリデーションを実行し、バリデーション結果を返却する
        /// </summary>
        /// <param name="email"></param>
        /// <returns>バリデーション確認結果(エラーなし:true エラーあり:false)</returns>
        public bool ValidateEmail(ValidatableObject<string> email)
        {
            // Validate performs validation using all validations and returns a boolean informing if the validation passed or not.
            return !string.IsNullOrEmpty(email.Value) && email.Validate();
        }

        /// <summary>
        /// メールアドレス確認入力画面のバリデーションを実行し、バリデーション結果を返却する
        /// </summary>
        /// <param name="emailConfirm"></param>
        /// <returns>バリデーション確認結果(エラーなし:true エラーあり:false)</returns>
        public bool ValidateEmailConfirm(ValidatableObject<string> emailConfirm)
        {
            // Validate performs validation using all validations and returns a boolean informing if the validation passed or not.
            return !string.IsNullOrEmpty(emailConfirm.Value) && emailConfirm.Validate();
        }
        /// <summary>
        /// LikeDictionary文字列(端末保存)の文字によって、無料おためしか、承認しているかを判定する
        /// </summary>
        /// <param name="key">国語...APPBCHY0008</param>
        /// <param name="value">articleSerialなど文字</param>
        /// <param name="adviceInfoNum">adviceSerial,iconImageName</param>
        /// <returns></returns>
        public bool ConfirmAdviceLikeDictionary(string key, string value, int adviceInfoNum)
        {
            // AdviceLikeDictionary is one stored string. Entries are separated by "..." and the
            // fields within an entry by "___". For example, K1___V1___I1...K2___V2 splits into one
            // entry with three fields and one with two.
            string[] array = _settingsService.AdviceLikeDictionary.Split(new string[] { "..." }, System.StringSplitOptions.None);
            foreach (var item in array)
            {
                string[] keyValue = item.Split(new string[] { "___" }, System.StringSplitOptions.None);
                //子供の割合(adviceMeasurementSerial)が違う場合もあるのでkey.valueの2つ一致しているかで判定.keyもMeasurement情報が必要なので比較に入れる
                //ただし、無料アドバイス対応
                if (keyValue.Length == adviceInfoNum && keyValue[0] == key && keyValue[1] == value)
                {
                    // A match needs the entry's field count to equal adviceInfoNum and its first
                    // two fields to equal key and value. With the example above, key K1, value V1
                    // and adviceInfoNum 3 return true, while adviceInfoNum 2 skips that entry.
                    return true;
                }
            }
            // Reached when no entry passes all three checks.
            return false;
        }

        /// <summary>
        /// 子供切り替え時に、全ての子供のチェックを外す
        /// </summary>
        /// <param name="children">子供切り替え画面のTableView</param>
        public void ResetViewCellCheck(ObservableCollection<HomeChildListViewItems> children)
        {
            //子供切り替え画面のTableViewのIsCheckを全て消す。
            foreach (var item in children)
            {
                // Only IsCheck changes on each item; no item is added or removed.
                item.IsCheck = false;
            }
        }
        /// <summary>
        /// 記事情報取得APIの引数で使う学年パラメーターを変換
        /// </summary>
        public string GetSchoolTypeParameter(string currentSchoolYear)
        {
            // 学年の取得に失敗した子供はリクエスト送信しない。(master学年アイコンもnull)
            if (string.IsNullOrEmpty(currentSchoolYear))
            {
                return string.Empty;
            }

            // APIリクエストのschoolTypeには選択中の子供の学年を明示的に指定する。
            // 未選択(-1)は除く
            var schoolYearType = SchoolYearType.FindByName(currentSchoolYear).Value;
            string schoolYear;
            // The not-selected year is sent as S1's value rather than dropped. Any other name
            // passes through as its own SchoolYearType value.
            if (string.Equals(schoolYearType, SchoolYearType.NotSelect.Value))
            {
                schoolYear = SchoolYearType.S1.Value;
            }
            else
            {
                schoolYear = schoolYearType;
            }

            return schoolYear;
        }
        /// <summary>
        /// 子供の学年が0,1,2,3,4,5,6のいづれかか
        /// </summary>
        public bool IsInfantGrade(string currentSchoolYear)
        {
            // When FindByName returns null, the result is false.
            SchoolYearType schoolYear = SchoolYearType.FindByName(currentSchoolYear);
            if (schoolYear == null)
            {
                return false;
            }

            // Returns true for the seven values M0 through M6. Values are compared as strings, so
            // a different instance with an equal Value still matches.
            return schoolYear.Value == SchoolYearType.M0.Value ||
                schoolYear.Value == SchoolYearType.M1.Value ||
                schoolYear.Value == SchoolYearType.M2.Value ||
                schoolYear.Value == SchoolYearType.M3.Value ||
                schoolYear.Value == SchoolYearType.M4.Value ||
                schoolYear.Value == SchoolYearType.M5.Value ||
                schoolYear.Value == SchoolYearType.M6.Value;
        }

        /// <summary>
        /// 学年が小中高かを判定
        /// </summary>
        public bool IsShoOrChuOrKouGrade(string currentSchoolYear)
        {
            SchoolYearType schoolYear = SchoolYearType.FindByName(currentSchoolYear);
            if (schoolYear == null)
            {
                return false;
            }
            // Returns true for the twelve values S1 to S6, C1 to C3 and K1 to K3; a null lookup
            // returns false.
            return schoolYear.Value == SchoolYearType.S1.Value ||
                    schoolYear.Value == SchoolYearType.S2.Value ||
                    schoolYear.Value == SchoolYearType.S3.Value ||
                    schoolYear.Value == SchoolYearType.S4.Value ||
                    schoolYear.Value == SchoolYearType.S5.Value ||
                    schoolYear.Value == SchoolYearType.S6.Value ||
                    schoolYear.Value == SchoolYearType.C1.Value ||
                    schoolYear.Value == SchoolYearType.C2.Value ||
                    schoolYear.Value == SchoolYearType.C3.Value ||
                    schoolYear.Value == SchoolYearType.K1.Value ||
                    schoolYear.Value == SchoolYearType.K2.Value ||
                    schoolYear.Value == SchoolYearType.K3.Value;
        }

        /// <summary>
        /// 小学生スタイルかを判定
        /// </summary>
        public bool IsShoZemiStyle(string styleCode)
        {
            //未設定の場合はfalse
            if (string.IsNullOrEmpty(styleCode))
            {
                return false;
            }

            // Three style codes count here; any other non-empty code returns false.
            if (
                styleCode == StyleType.SChallenge.Value ||
                styleCode == StyleType.SChallengeTouch.Value ||
                styleCode == StyleType.SChallengeBoth.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 中学生スタイルかを判定
        /// </summary>
        public bool IsChuZemiStyle(string styleCode)
        {
            //未設定の場合はfalse
            if (string.IsNullOrEmpty(styleCode))
            {
                return false;
            }

            // Only the CHybrid and COriginal codes match.
            if (
                styleCode == StyleType.CHybrid.Value || styleCode == StyleType.COriginal.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 問い合わせフォーム用の顧客ID作成
        /// </summary>
        public string CreateEncryptedCustomerNumberForContact(string customerNo)
        {
            // Produces one eight-digit number and three two-digit numbers, so every output has the
            // same layout of widths.
            var rnd = this.GenerateRnd(10000000, 99999999);
            var rnd2 = this.GenerateRnd(10, 99);
            var rnd3 = this.GenerateRnd(10, 99);
            var rnd4 = this.GenerateRnd(10, 99);

            // customerNo must hold at least six characters, or Substring throws
            // ArgumentOutOfRangeException. The first three slices are two characters each, and
            // param4 takes the rest, which is empty for a six-character number.
            var param1 = customerNo.Substring(0, 2);
            var param2 = customerNo.Substring(2, 2);
            var param3 = customerNo.Substring(4, 2);
            var param4 = customerNo.Substring(6);

            var stringBuilder = new StringBuilder();
            // Random numbers and slices alternate. customerNo 12345678 with rnd 40000000, rnd2 11,
            // rnd3 22 and rnd4 33 gives 4000000012113422563378.
            stringBuilder.Append(rnd).Append(param1).Append(rnd2).Append(param2).Append(rnd3).Append(param3).Append(rnd4).Append(param4);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Replaces the code in IconImage with an image file name in place. Codes other than "1",
        /// "2" and "3" keep their value. A second pass leaves converted names unchanged, because
        /// they match no case.
        /// </summary>
        public void SetQuestionIcon(ref ObservableCollection<QuestionModel> question)
        {
            if (question.Count > 0)
            {
                foreach (var item in question)
                {
                    //質問アイコンの画像変換後に空欄うまくいかないため。
                    switch (item.IconImage)
                    {
                        case "1":
                            item.IconImage = "home_question.png";
                            break;
                        case "2":
                            item.IconImage = "home_colum.png";
                            break;
                        case "3":
                            item.IconImage = "home_other.png";
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// ZemiMenuBarMasterアイコン用URLを取得
        /// ZemiHomeMenuBarMasterのIconLinkListのWebviewURLを取得(上から何番目)
        /// </summary>
        /// <param name="id">WebviewURLを取得したいアイコン番号</param>
        /// <param name="menuLinkList">アイコンリンク一覧</param>
        /// <returns>URL</returns>
        public string URLIcomMaster(int id, List<IconModel> menuLinkList)
        {
            //アイコン番号が一致するURLを返す
            foreach (var icon in menuLinkList)
            {
                // The first icon with a matching Id wins, even if its Url is null or empty.
                if (icon.Id == id)
                {
                    return icon.Url;
                }
            }
            //漫画図書館リンク。漫画図書館フラグをMyzemiの通常設定ドロワーに入れない
            if (id == 11)
            {
                // Id 11 falls back to this constant URL only when the list has no icon with that
                // Id.
                return Const.URL_MANABI_LIBRARY;
            }

            // Any other unmatched id returns an empty string; for example, id 3 when no icon has
            // Id 3.
            return string.Empty;
        }

        /// <summary>
        /// SSOが必要なアイコンかを判定
        /// </summary>
        /// <param name="homeMenuIndex">Webviewのインデックス</param>
        public bool IsSSORequiredIcon(int homeMenuIndex)
        {
            // Seven indices need SSO: 4 to 8, 10 and 11. Index 9 and every other index return
            // false.
            return homeMenuIndex == 4 ||
            homeMenuIndex == 5 ||
            homeMenuIndex == 6 ||
            homeMenuIndex == 7 ||
            homeMenuIndex == 8 ||
            homeMenuIndex == 10 ||
            homeMenuIndex == 11;
           
        }
        /// <summary>
        /// When isSkipCautionModal is true, the result is always false. Index 5 shows the modal
        /// only for members whose IsSkipLearningStateModal is unset. Index 14 shows it for members
        /// and non-members alike unless IsSkipServiceModal is set. The settings flags are read on
        /// every call, so a change to them takes effect at the next check.
        /// </summary>
        public bool IsDisplayingCautionModal(int homeMenuIndex,bool isSkipCautionModal, bool isMember )
        {
            //さがせもん学習状況確認ページの条件
            if (isMember &&//会員
            !isSkipCautionModal &&//2回目まで立ち上げた時選択が消えない対策
            !_settingsService.IsSkipLearningStateModal &&//学習状況確認フラグ
            homeMenuIndex == 5 //さがせもん
            )
            {
                return true;
            }

            //各ゼミの利用トラブル防止モーダルの条件
            if (!isSkipCautionModal &&
            !_settingsService.IsSkipServiceModal &&
            homeMenuIndex == 14 //おためし
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ヘッダーの子供情報編集ボタンの文字列取得
        /// (府県があったら「府県｜学年」なかったら「学年」)
        /// </summary>
        /// <param name="pref">府県</param>
        /// <param name="grade">学年文字列</param>
        /// <returns>ヘッダーラベルの文字列</returns>
        public string GetPrefectureAndChildInfo(string pref,string grade,string accountCtg)
        {
            // 編集子供の場合は固定。ログインしていない場合はapiからの情報なく、府県IDも入ってこないのでここで分岐
            if (accountCtg == "04")
            {
                return "【公式】まなびの手帳 編集室";
            }

            if (string.IsNullOrEmpty(pref))
            {
                return grade;
            }

            // The two parts are joined with a full-width vertical bar: pref A and grade B give
            // A｜B. With an empty pref, grade is returned unchanged.
            return pref + "｜" + grade;
        }

        /// <summary>
        /// 相談のカテゴリーコードから色を返す
        /// </summary>
        public string GetQuestionCategoryColor(string categoryCode)
        {
            // Seven category codes map to hex color strings. Code 07, any unknown code and null
            // all fall to default and give an empty string.
            switch (categoryCode) {
                case "01":
                    return "#3bcc68";
                case "02":
                    return "#fbbc05";
                case "03":
                    return "#f3831b";
                case "04":
                    return "#8042f4";
                case "05":
                    return "#4285f4";
                case "06":
                    return "#e7390e";
                case "08":
                    return "#38babf";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 相談詳細の人型アイコンのマスク。
        /// ゼミスタイル編集子供の場合はなし
        /// </summary>
        public bool IsVisibleHumanIcon(string accountCtg)
        {
            // ゼミスタイル編集子供の場合は非表示
            if (accountCtg == "04")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 相談詳細のファーストタッチバッジ
        /// </summary>
        public bool IsVisibleFirstQuestion(string firstQuestionFlag)
        {
            // Only the exact string "1" shows the badge; null, empty or any other value hides it.
            if (firstQuestionFlag == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 相談詳細の急ぎ・みんな教えてのバッジ
        /// </summary>
        public string GetQuestionLabel(string label)
        {
            // The text, visibility and width of this badge come from three methods keyed on the
            // same codes. Adding a code means updating GetQuestionLabel, IsVisibleQuestionLabel
            // and GetLabelWidth together. Code 00 and unknown codes both give empty text.
            switch (label) {
                case "00":
                    return string.Empty;
                case "01":
                    return "急ぎ";
                case "02":
                    return "みんな教えて";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 相談詳細の急ぎ・みんな教えてのバッジ表示可否
        /// </summary>
        public bool IsVisibleQuestionLabel(string label)
        {
            // The badge is visible exactly for the two codes that GetQuestionLabel turns into
            // non-empty text.
            if (label == "01" || label == "02")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 相談詳細の急ぎ・みんな教えてのバッジ横幅
        /// </summary>
        public int GetLabelWidth(string label)
        {
            // Widths pair with the label texts: 32 for the two-character label, 80 for the longer
            // one and 0 when hidden.
            if (label == "01")
            {
                return 32;
            }
            if (label == "02")
            {
                return 80;
            }
            return 0;
        }

        /// <summary>
        /// 表示対象のデータがあるかを判定する
        /// </summary>
        /// <param name="data">出力対象</param>
        /// <returns>データが1件以上あればtrue、なければfalse</returns>
        private bool IsShownOrNot(IEnumerable<object> data)
        {
            // ToList enumerates the whole sequence before counting it. A null or empty sequence
            // returns false.
            if (data == null || data.ToList().Count <= 0)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// 暗号化で使用する
        /// </summary>
        private int GenerateRnd(int fromInt, int toInt)
        {
            // Draws from the cryptographic random number generator. toInt is exclusive, so
            // GenerateRnd(10, 99) returns 10 through 98.
            return RandomNumberGenerator.GetInt32(fromInt, toInt);
        }

        /// <summary>
        /// 会員拒否するかのMakeContent_IDをとります。Origin_Idによります。
        /// 閲覧アクセスログは、子供ログインタップTealium,ZemiHm_002Tealiumだけ計測する
        /// </summary>
        /// <param name="popupRequest"></param>
        /// <returns></returns>
        private string GetcontentId(PasswordPopupRequestModel popupRequest)
        {
            string contentId = string.Empty;//Content_ID:記事系はContentSerial。バナー(origin8)はBannerSerialを出す。

            //ChildLoginTap
            if (popupRequest.Origin == 0
                || popupRequest.Origin == 7)//EtcIcon,ChallengeIcon
            {
                 // Origins 0 and 7 use the icon number as the id.
                 contentId = popupRequest.IconNo.ToString();
                if (string.IsNullOrEmpty(contentId))
                {
                    contentId = string.Empty;
                }
            }
            else
            {
                // Each origin below expects a specific model type in Item and casts it directly.
                // Any other type throws InvalidCastException, which reaches the caller of
                // MemberPaswordMeasureEvent because that method calls this outside its try.
                if (popupRequest.Origin == 1)
                {
                    contentId = ((EducationInfoModel)popupRequest.Item).ContentSerial;
                }
                else if (popupRequest.Origin == 6)
                {
                    contentId = ((ChildCampaignModel)popupRequest.Item).Serial;
                }
                else if (popupRequest.Origin == 5)
                {
                    //ContentID用に分岐。EducationInfoModelを採用
                    if (popupRequest.Item is EducationInfoModel)
                    {
                        // Origin 5 tests the type first, so an Item that is neither model leaves
                        // the id empty instead of throwing.
                        contentId = ((EducationInfoModel)popupRequest.Item).ContentSerial;
                    }
                    //まなび座、Amebaなら
                    else if (popupRequest.Item is BannerModel)
                    {
                        contentId = ((BannerModel)popupRequest.Item).BannerID;
                    }
                }
                //検索画面のバナーだけこの分岐Set
                else if (popupRequest.Origin == 8)
                {
                    contentId = ((BannerModel)popupRequest.Item).BannerID;
                }
                else if (popupRequest.Origin == 9)
                {
                    // Origin 9 treats anything that is not an EducationInfoModel as a
                    // ChildCampaignModel.
                    if (popupRequest.Item is EducationInfoModel)
                    {
                        contentId = ((EducationInfoModel)popupRequest.Item).ContentSerial;
                    }
                    else
                    {
                        contentId = ((ChildCampaignModel)popupRequest.Item).Serial;
                    }
                }

                //記事シリアルを格納したが、それがありえない状態のContentIdはstring.Empty。
                //でも場合によってitemのサーバーがnullということもあるので、ここでもチェック。
                if (string.IsNullOrEmpty(contentId))
                {
                    contentId = string.Empty;
                }
            }

            // Origins not handled above, such as 2, 3 or 4, return an empty string.
            return contentId;
        }
    }
}
