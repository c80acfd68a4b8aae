/*
 * Backs the confirmation modal for type, color, course and next-course registration.
 * InitializeAsync unpacks a CourseRegistrationViewInfo into a bindable title, issue month, plan
 * name and registration text, then loads the displayed child's family data into _familyChildInfo
 * and logs a view event. The two navigation commands open a web view or browser with transit and
 * parent-serial query values appended, then log the destination. The close command pops the modal.
 * All three commands share IsTapped from the base class to block repeat taps. The navigation and
 * measurement methods read _info and _familyChildInfo, so they depend on InitializeAsync having
 * completed.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Models.Family;
using ParentsApp.Models.ModalInfo;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Models;
using ParentsApp.ViewModels.Base;
using ParentsApp.Helpers;
using ParentsApp;
using ParentsApp.Common;
using ParentsApp.Models.Types;

#pragma warning disable CS8618

namespace ParentsApp.ViewModels.Home.Modal
{
    public class CourseRegistrationViewModel : TappableViewModel
    {
        /// <summary>
        /// Maps the four registration icon numbers to the modal title; any other IconNo makes the
        /// lookup in InitializeAsync throw, which its catch passes to HandleException.
        /// </summary>
        private static readonly Dictionary<int, string> IconNameDic = new ()
        {
            { (int)EnumIconId.TypeRegistration,   "タイプ登録"},
            { (int)EnumIconId.ColorRegistration,  "カラー登録"},
            { (int)EnumIconId.CourseRegistration, "コース登録"},
            { (int)EnumIconId.NextCourseRegistration, "次講座登録"}
        };

        /// <summary>
        /// Analytics event names: one for showing the modal and one for each of the two navigation
        /// targets.
        /// </summary>
        private const string eventNameModal     = "event_register_course_modal";
        private const string eventNameProcedure = "event_register_course_procedure";
        private const string eventNameInquiry   = "event_register_course_inquiry";

        private CourseRegistrationViewInfo _info;
        private bool _isColorRegistration;
        private string _title;
        private bool _isEmpty;
        private string _targetMonthIssue;
        private string _planName;
        private string _registrationInfo;
        /// <summary>
        /// Account holder data, the displayed child and its product line code, filled by
        /// GetFamilyChildInfo and read by both navigation methods and both measurement methods.
        /// </summary>
        private (FamilyKeyInfoResponseDataModel Info, ChildKeyInfoModel Child, string ProductLineCode) _familyChildInfo;

        public CourseRegistrationViewModel()
        {
        }

        public bool IsColorRegistration
        {
            get => _isColorRegistration;
            set
            {
                _isColorRegistration = value;
                RaisePropertyChanged(() => IsColorRegistration);
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set
            {
                _isEmpty = value;
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public string TargetMonthIssue
        {
            get => _targetMonthIssue;
            set
            {
                _targetMonthIssue = value;
                RaisePropertyChanged(() => TargetMonthIssue);
            }
        }

        public string PlanName
        {
            get => _planName;
            set
            {
                _planName = value;
                RaisePropertyChanged(() => PlanName);
            }
        }

        public string RegistrationInfo
        {
            get => _registrationInfo;
            set
            {
                _registrationInfo = value;
                RaisePropertyChanged(() => RegistrationInfo);
            }
        }

        /// <summary>
        /// お手続き資料をWEBビューまたはブラウザから表示処理をするコマンド
        /// </summary>
        public ICommand NavigateToProcedureCommand =>
                new Command(

                execute: async () =>
                {
                    // Setting IsTapped makes canExecute return false, so further taps are ignored
                    // until the page has been opened; errors inside NavigateToProcedure are caught
                    // there, so execution reaches the reset below.
                    IsTapped = true;
                    await NavigateToProcedure();
                    ((Command)NavigateToProcedureCommand).ChangeCanExecute();
                    IsTapped = false;
                },

                canExecute: () =>
                {
                    return !IsTapped;
                });

        /// <summary>
        /// お申し込みするコマンド
        /// </summary>
        public ICommand NavigateToInquiryCommand =>
                new Command(

                execute: async () =>
                {
                    // Same tap guard as the procedure command, wrapped around opening the
                    // application page.
                    IsTapped = true;
                    await NavigateToInquiry();
                    ((Command)NavigateToInquiryCommand).ChangeCanExecute();
                    IsTapped = false;
                },

                canExecute: () =>
                {
                    return !IsTapped;
                });

        /// <summary>
        /// Closeボタンクリック時に呼ばれるコマンド
        /// </summary>
        public ICommand CloseViewCommand =>
                new Command(
                    execute: async () =>
                    {
                        // Blocks repeat taps while the modal is being dismissed.
                        IsTapped = true;
                        await NavigationService.NavigateFromModalToPreviousPage();
                        ((Command)CloseViewCommand).ChangeCanExecute();
                        IsTapped = false;
                    },
                    canExecute: () =>
                    {
                        return !IsTapped;
                    });

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Any other navigation data leaves the view blank and skips the family lookup and
                // the view log.
                _info = navigationData as CourseRegistrationViewInfo;
                if (_info is null)
                {
                    return;
                }

                // True only for the color registration icon; the other three registration kinds
                // give false.
                IsColorRegistration = _info.IconNo == (int)EnumIconId.ColorRegistration;
                Title = IconNameDic[_info.IconNo];
                IsEmpty = _info.Model.IsEmpty;

                // 対象号数
                if (!string.IsNullOrEmpty(_info.Model.ContractDetailYM) && _info.Model.ContractDetailYM.Length == 6)
                {
                    // Only a six-character year-month string is formatted: for "202404" the first
                    // four characters give 2024 and the last two give 4 (int.Parse drops the
                    // leading zero), producing 2024年4月号. Other lengths leave TargetMonthIssue
                    // unset, and non-digit text throws into the catch.
                    var year = int.Parse(_info.Model.ContractDetailYM.Substring(0, 4));
                    var month = int.Parse(_info.Model.ContractDetailYM.Substring(4, 2));
                    TargetMonthIssue = $"{year}年{month}月号";
                }

                // プラン名
                PlanName = _info.Model.DecisionTypeCodeDisplayName;

                // 登録情報
                RegistrationInfo = _info.Model.DecisionTypeValueCodeDisplayName;

                // 家族キー情報/子供情報/製品ライン名取得
                _familyChildInfo = await GetFamilyChildInfo();

                // View表示ログ送信
                MeasureShowView();
            }
            catch (Exception ex)
            {
                // Failures from the title lookup, the date parse or the family/child lookup all
                // end up here, with the second HandleException argument set to true.
                await HandleException(ex, true);
            }
        }
        /// <summary>
        /// コマンド実行：お手続き資料を表示する
        /// </summary>
        private async Task NavigateToProcedure()
        {
            try
            {
                // The opened URL gets transit=app and then s_app_id with the parent serial
                // appended through UriHelper.CombineQuery, but the measurement at the end logs the
                // bare ButtonLink without these query values.
                string url = UriHelper.CombineQuery(_info.Model.ButtonLink, "transit=app");
                url        = UriHelper.CombineQuery(url, $"s_app_id={_familyChildInfo.Info.ParentSerial}");

                var queryModel = new WebViewRequestModel { ContentUrl = url };
                // The display mode comes from the server model's ButtonDisplayMethod, together
                // with the customer number and registration status carried in the navigation info.
                await AppEssentialService.OpenBrowserOrWebViewAsync(queryModel,
                                            _info.Model.ButtonDisplayMethod,
                                            false,
                                            _info.CommonLoyalCustomerNumber,
                                            _info.RegistrationStatus,
                                            NavigationService,
                                            true);

                // 遷移先URL計測イベント送信
                MeasureTransitionToWeb(eventNameProcedure, _info.Model.ButtonLink);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }
        /// <summary>
        /// コマンド実行：お申し込みする
        /// </summary>
        private async Task NavigateToInquiry()
        {
            try
            {
                // Unlike the procedure link, this URL is built from the configured domain and a
                // fixed path, and is opened with the SSO viewer constant as display mode; the
                // measurement logs this base url, not queryUrl with its added query values.
                var url = UriHelper.CombineUri($"https://{App.AppConfigs.BfgDomain}", Const.URL_COURSE_REGISTRATION_PROCEDURE_PATH);
                var queryUrl = UriHelper.CombineQuery(url, "transit=app");
                queryUrl = UriHelper.CombineQuery(queryUrl, $"s_app_id={_familyChildInfo.Info.ParentSerial}");

                var queryModel = new WebViewRequestModel { ContentUrl = queryUrl };
                await AppEssentialService.OpenBrowserOrWebViewAsync(queryModel,
                                            Const.QUERY_PARAM_VALUE_SSO_VIEWER,
                                            false,
                                            _info.CommonLoyalCustomerNumber,
                                            _info.RegistrationStatus,
                                            NavigationService,
                                            true);

                // 遷移先URL計測イベント送信
                MeasureTransitionToWeb(eventNameInquiry, url);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }
        /// <summary>
        /// 計測：モーダル表示
        /// </summary>
        private void MeasureShowView()
        {
            try
            {
                // View event payload: icon number as content id, product line code as grade, the
                // child's style code and serial, and the parent serial as user id.
                var dictData = new Dictionary<string, object>()
                {
                    { MeasureType.ContentId,  _info.IconNo },
                    { MeasureType.ChildGrade, _familyChildInfo.ProductLineCode } ,
                    { MeasureType.ChildStyle, _familyChildInfo.Child.StyleCode },
                    { MeasureType.ChildId,    _familyChildInfo.Child.ChildSerial },
                    { MeasureType.UID,        _familyChildInfo.Info.ParentSerial }
                };
                TealiumSettings.TrackEvent(eventNameModal, dictData);
            }
            catch (Exception ex)
            {
                // Tracking failures are only recorded to Crashlytics and not rethrown, so they do
                // not reach InitializeAsync's catch; the ?. skips recording when no service is
                // registered.
                DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
            }
        }
        /// <summary>
        /// 計測：遷移先URL
        /// </summary>
        private void MeasureTransitionToWeb(string eventName, string url)
        {
            try
            {
                // Same payload as the view event, plus the destination URL supplied by the caller.
                var dictData = new Dictionary<string, object>()
                {
                    {MeasureType.ContentId,  _info.IconNo },
                    {MeasureType.ContentURL, url },
                    {MeasureType.ChildGrade,_familyChildInfo.ProductLineCode },
                    {MeasureType.ChildStyle, _familyChildInfo.Child.StyleCode },
                    {MeasureType.ChildId,    _familyChildInfo.Child.ChildSerial },
                    {MeasureType.UID,        _familyChildInfo.Info.ParentSerial }
                };
                TealiumSettings.TrackEvent(eventName, dictData);
            }
            catch (Exception ex)
            {
                DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
            }
        }
        /// <summary>
        /// 家族キー情報/子供情報/製品ライン名
        /// </summary>
        private async Task<(FamilyKeyInfoResponseDataModel Info, ChildKeyInfoModel Child, string ProductLineCode)> GetFamilyChildInfo()
        {
            // Pops the stored family key info and picks the displayed child by the DisplayChildren
            // index; an index past the end of the list throws into the caller's catch.
            var info  = await AccountUtil.PopFamilyKeyInfoAsync();
            var child = info.Children[SettingsService.DisplayChildren];
            var productLineCode = child.ProductLineCode;
            // In no-auth mode the product line code is derived from the child's school year
            // through SchoolYearType instead of taken from the child's own ProductLineCode.
            if (AppCacheService.IsNoAuth)
            {
                productLineCode = SchoolYearType.ConvertToProductLineCode(child.SchoolYear).ToString();
            }

            return (info, child, productLineCode);
        }
    }
}
#pragma warning restore CS8618
