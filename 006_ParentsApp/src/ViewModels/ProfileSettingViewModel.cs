/*
 * Backs the screen where a parent enters or edits a profile name. InitializeAsync records where
 * the screen was opened from: the account information screen, a ProfileSettingViewData source, or
 * a web page through a JSHandlerModel. It then fills the entry from the family key info. Saving
 * validates the name through the helper, sends it as a delivery info update, pushes fresh family
 * key info and returns through BackPage. BackPage either reloads the web page that opened the
 * screen or navigates back normally, and may then resume a deep link that waited for a registered
 * profile.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Family;
using ParentsApp.Models.Messenger;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.Validations;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.Models.Types;


namespace ParentsApp.ViewModels
{
    /// <summary>
    /// 設定 - プロフィール登録・編集画面ViewModel
    /// </summary>
    public class ProfileSettingViewModel : ViewModelBase
    {
        #region 内部変数

        private readonly IFamilyKeyService familyKeyService;
        private readonly IAuthService authService;
        private readonly IDeliveryInfoService deliveryInfoService;

        /// <summary>
        /// Screen id and name sent to both tracking calls in InitializeAsync.
        /// </summary>
        private readonly string viewId = "16.1.10";
        private readonly string viewName = "setting_profile";

        private bool isValid;
        private bool isTapped;
        /// <summary>
        /// Parent serial from the family key info; it is sent with the update request and passed to
        /// MeasureEvent.
        /// </summary>
        private string parentSerial;
        private ValidatableObject<string> currentProfileName;
        private ProfileSettingViewModelHelper helper;
        /// <summary>
        /// Set only when opened from the account information screen, which is reinitialized after a
        /// save unless the screen came from the web.
        /// </summary>
        private ViewModelBase accountInformationChangeViewModel;
        /// <summary>
        /// Reset to Unknown at each InitializeAsync and at the end of BackPage's normal path;
        /// BackPage uses it to pick the return behaviour.
        /// </summary>
        private ProfileSettingTransitionSource source;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="authService"></param>
        /// <param name="familyKeyService"></param>
        /// <param name="deliveryInfoService"></param>
        public ProfileSettingViewModel(IAuthService authService, IFamilyKeyService familyKeyService, IDeliveryInfoService deliveryInfoService)
        {
            this.familyKeyService = familyKeyService;
            this.authService = authService;
            this.deliveryInfoService = deliveryInfoService;

            currentProfileName = new ValidatableObject<string>();

            helper = new ProfileSettingViewModelHelper();

            // バリデーションをセット
            helper.AddValidations(CurrentProfileName);
        }
        #region プロパティ
        /// <summary>
        /// ユーザー入力(プロフィール名)
        /// </summary>
        public ValidatableObject<string> CurrentProfileName
        {
            get => currentProfileName;
            set
            {
                currentProfileName = value;
                RaisePropertyChanged(() => CurrentProfileName);
            }
        }

        /// <summary>
        /// Result of the last helper validation in RegistProfileNameAsync.
        /// </summary>
        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public string ParentSerial
        {
            get => parentSerial;
            set
            {
                parentSerial = value;
                RaisePropertyChanged(() => ParentSerial);
            }
        }

        /// <summary>
        /// ディープリンク遷移時、お問い合わせ詳細画面表示までローディング画面を継続するためのコールバック
        /// </summary>
        public Func<Task> ShowDeeplinkLoadingPopupView { get; set; }

        #endregion

        /// <summary>
        /// [戻る]ボタンの押下時のコマンド
        /// </summary>
        public ICommand BackPageCommand
        {
            get
            {
                // Clearing the deep link comment id first makes BackPage skip reopening the
                // inquiry detail when the user leaves without saving.
                return new Command(async () =>
                {
                    IsTapped = true;

                    // 登録せずに戻った場合は一時保存しているコメントidを削除する
                    AppCacheService.TempCommentIdForOpenAfterRegistedProfile = null;

                    await BackPage();

                    ((Command)BackPageCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                () => !IsTapped);
            }
        }

        /// <summary>
        /// [保存]ボタンの押下時のコマンド
        /// </summary>
        public ICommand RegistProfileNameCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // IsTapped stays set for the whole save and is read by CanExecute, which
                    // blocks a second press while it runs.
                    IsTapped = true;
                    await RegistProfileNameAsync();

                    ((Command)RegistProfileNameCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                () => !IsTapped);
            }
        }


        /// <summary>
        /// 初期状態として、遷移元で取得した家族鍵情報をセットし、表示に使用する。
        /// </summary>
        /// <returns></returns>
        public override async Task InitializeAsync(object navigationData)
        {
            // The finally block clears IsBusy even when loading fails. Starting source at Unknown
            // keeps a value from an earlier visit from carrying over.
            IsBusy = true;
            source = ProfileSettingTransitionSource.Unknown;
            try
            {
                await base.InitializeAsync(navigationData);
                if (navigationData is AccountInformationChangeViewModel)
                {
                    accountInformationChangeViewModel = navigationData as AccountInformationChangeViewModel;
                }
                else if (navigationData is ProfileSettingViewData profileSettingViewData)
                {
                    source = profileSettingViewData.Source;
                }
                else
                {
                    // Only a JSHandlerModel marks the screen as opened from the web; the flag and
                    // the model stay in the app cache until BackPage clears the flag.
                    if (navigationData is JSHandlerModel jSHandlerModel)
                    {
                        AppCacheService.TriggerFromJs = true;
                        AppCacheService.JSHandlerModel = jSHandlerModel;
                    }
                }

                // If this call throws, HandleException takes over and the tracking calls below are
                // skipped.
                var familyInfoResponse = await familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                ParentSerial = familyInfoResponse.ParentSerial;

                // 家族鍵に保存されているプロフィール名を初期値として設定
                // ※ 遷移元がWEBからの場合は家族鍵情報から取得できない為、初期値を設定しない
                if (!string.IsNullOrEmpty(familyInfoResponse.ProfileName))
                {
                    CurrentProfileName.Value = familyInfoResponse.ProfileName;
                }
                else
                {
                    CurrentProfileName.Value = string.Empty;
                }

                // Tealium.TrackView
                TealiumSettings.TrackViewIdName(viewId, viewName);
                // カルテ計測開始
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// プロフィール名登録
        /// </summary>
        public async Task RegistProfileNameAsync()
        {
            IsBusy = true;
            IsValid = helper.Validate(CurrentProfileName);
            // Validation failure returns before any network call and clears IsBusy itself, because
            // the try-finally below is not yet entered.
            if (!IsValid)
            {
                IsBusy = false;
                return;
            }
            try
            {
                var request = new DeliveryInfoUpdateRequestModel
                {
                    Category = (int)SurveyCategoryType.ProfileName,
                    ParentSerial = ParentSerial,
                    ProfileName = CurrentProfileName.Value
                };

                // The update is sent first, then the family key info is fetched and pushed, so the
                // pushed info is read after the update.
                await deliveryInfoService.UpdateDeliveryInfoAsync(request, Session.Id);

                var familyInfoResponse = await familyKeyService.GetFamilyKeyInfoAsync(Session.Id);

                await familyKeyService.PushFamilyKeyInfoAsync(familyInfoResponse);

                // WEB画面から遷移してきた場合は元画面をリロードをしない
                if (!AppCacheService.TriggerFromJs && accountInformationChangeViewModel is not null)
                {
                    await accountInformationChangeViewModel.InitializeAsync(null);
                }

                // Navigation comes before the event is measured; an exception from BackPage skips
                // MeasureEvent.
                await BackPage(true);

                helper.MeasureEvent(ParentSerial);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// 画面遷移
        /// </summary>
        public async Task BackPage(bool saved = false)
        {
            // For a web-opened screen, after a save or when opened from the web registration form,
            // ReloadAction receives the back URL. That URL goes through single sign-on unless the
            // source is the web registration form on a non-Android device. Otherwise ReloadAction
            // gets null.
            if (AppCacheService.TriggerFromJs)
            {
                if (saved || source == ProfileSettingTransitionSource.AccountRegistrationFromWeb)
                {
                    // 戻り先のURLが姉妹の場合かつ登録フォームから遷移している場合は認証を実行しない、それ以外場合は認証を実行する
                    var jshandlerModel = AppCacheService.JSHandlerModel;
                    var url = jshandlerModel.BackUrl;
                    if (source != ProfileSettingTransitionSource.AccountRegistrationFromWeb|| DeviceUtils.IsAndroid())
                    {
                        url = await new ParentSingleSignOnService().Execute(jshandlerModel.BackUrl);
                    }
                    if (jshandlerModel?.OriginWebViewModel is not null)
                    {
                        // The parent info cookie is set on the originating web view before the
                        // reload is triggered.
                        await jshandlerModel.OriginWebViewModel.SetParentInfoCookie();
                    }
                    AppCacheService.JSHandlerModel.ReloadAction?.Invoke(url);
                }
                else
                {
                    AppCacheService.JSHandlerModel.ReloadAction?.Invoke(null);
                }
                // Cleared before leaving the modal, so the next opening is not treated as a web
                // one unless new navigation data sets it again.
                AppCacheService.TriggerFromJs = false;
                await NavigationService.NavigateFromModalToPreviousPage();
                return;
            }

            // Normal path: back navigation is started without awaiting it, and the cache flags are
            // then updated.
            NavigationService.NavigateToPreviousPage();

            if (source == ProfileSettingTransitionSource.EducationInfo)
            {
                // Returning to the education info screen allows its mail popup to show again.
                AppCacheService.IsSkipDisplayingMailPopup = false;
            }

            // ディープリンク遷移後、プロフィール未登録状態であったため、一旦遷移先遷移を中断したが
            // プロフィール登録後、ディープリンクで遷移しようとした画面に遷移する
            if (!string.IsNullOrEmpty(AppCacheService.TempCommentIdForOpenAfterRegistedProfile))
            {

                // 表示したローディング画面を継続させることでユーザーの画面操作をブロックし、
                // お問い合わせ詳細に関連する画面が表示されるまで情報取得中の表示を表示し続ける
                await (ShowDeeplinkLoadingPopupView?.Invoke() ?? Task.CompletedTask);

                // コメントIdは正常であることを保証し、一時的に保持しているので、お問い合わせ詳細画面表示への遷移先specificationを直接メッセージ通知する
                WeakReferenceMessenger.Default.Send(new OpenEducationInfoDetailMessage(AppCacheService.TempCommentIdForOpenAfterRegistedProfile));
            }
            // Both are reset so the deep link step runs only once.
            source = ProfileSettingTransitionSource.Unknown;
            AppCacheService.TempCommentIdForOpenAfterRegistedProfile = null;
        }
    }

    /// <summary>
    /// Navigation data telling ProfileSettingViewModel which screen opened it; InitializeAsync
    /// copies Source into its source field.
    /// </summary>
    public class ProfileSettingViewData
    {
        public ProfileSettingTransitionSource Source { get; set; }
    }
}
