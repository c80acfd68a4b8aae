/*
 * View model for a modal in which a parent registers an email address. The constructor has
 * HomeViewModelHelper attach validation rules to the address and confirmation fields. The two
 * validate commands re-run those checks and recompute IsValid, which together with IsTapped
 * decides whether RegisterEmailCommand can run. Registering checks the address through
 * IEmailService, requests an auth code through IShortMessageService, and on a Valid result caches
 * the address and moves to SmsEmailVerificationViewModel; other results show alerts. Showing and
 * closing the modal each send a Tealium event carrying a user identifier.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Models.Email;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Email;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Notification;
using ParentsApp.Services.Settings;
using ParentsApp.Services.ShortMessage;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using Command = Microsoft.Maui.Controls.Command;

namespace ParentsApp.ViewModels.Home.Modal
{
    /// <summary>
    /// メールアドレス登録モーダルViewModel
    /// </summary>
    public class HomeEmailModalViewModel : ViewModelBase
    {
        /// <summary>
        ///     メール処理サービス
        /// </summary>
        private readonly IEmailService emailService;

        /// <summary>
        ///     SMS処理サービス
        /// </summary>
        private readonly IShortMessageService shortMessageService;

        /// <summary>
        /// 連打防止用タップフラグ
        /// </summary>
        private bool isTapped;

        /// <summary>
        /// メールアドレス検証結果
        /// true：有効
        /// </summary>
        private bool isValid;

        /// <summary>
        /// メール登録イベント論理名
        /// </summary>
        private readonly string emailEventName = "event_regist_email";

        /// <summary>
        /// ポップアップ表示時イベント論理名
        /// </summary>
        private readonly string emailPopUpDisplayEventName = "event_home_email_popup";

        /// <summary>
        /// ポップアップクローズ時イベント論理名
        /// </summary>
        private readonly string emailPopUpCloseEventName = "event_home_email_popup_close";

        /// <summary>
        /// 連打防止用タップフラグ
        /// </summary>
        public bool IsTapped
        {
            get
            {
                return isTapped;
            }

            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        /// <summary>
        ///     メールアドレス
        /// </summary>
        private ValidatableObject<string> email = new ValidatableObject<string>();

        public ValidatableObject<string> Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        ///     メールアドレス（確認用）
        /// </summary>
        private ValidatableObject<string> emailConfirm = new ValidatableObject<string>();

        public ValidatableObject<string> EmailConfirm
        {
            get
            {
                return emailConfirm;
            }

            set
            {
                emailConfirm = value;
                RaisePropertyChanged(() => EmailConfirm);
            }
        }

        /// <summary>
        /// メールアドレス検証判定
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// メール入力ハンドラーViewModelヘルパー
        /// </summary>
        private HomeViewModelHelper helper = new HomeViewModelHelper();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="emailService">メール処理サービス</param>
        /// <param name="shortMessageService">SMS処理サービス</param>
        public HomeEmailModalViewModel(IEmailService emailService, IShortMessageService shortMessageService)
        {
            this.emailService = emailService;
            this.shortMessageService = shortMessageService;

            // The rules are attached to the two field instances created above, and Validate calls
            // in the commands and in RegisterEmail depend on them being present.
            helper.AddValidations(email, emailConfirm);
        }

        /// <summary>
        /// 初期表示処理時
        /// </summary>
        /// <param name="navigationData">遷移パラメータ</param>
        /// <returns></returns>
        public override async Task InitializeAsync(object navigationData)
        {
            // ボタン重複処理防止
            IsTapped = false;
            // Starts false so the register button stays disabled until both fields have passed
            // validation at least once.
            IsValid = false;

            await base.InitializeAsync(navigationData);
            // The display event is sent after base initialization; a failure inside it goes to
            // Crashlytics and does not stop initialization.
            await MeasureEventEmailPopUp(emailPopUpDisplayEventName);
        }

        /// <summary>
        ///     メールアドレス登録コマンド
        /// </summary>
        public ICommand RegisterEmailCommand => new Command(async () =>
        {
            IsTapped = true;

            // IsTapped is already true here, so the can-execute delegate blocks a second
            // registration while this request is in flight.
            await RegisterEmail();

            // ボタンを押せるよう変更フラグ初期化
            ((Command)RegisterEmailCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () =>
        {
            // Both conditions must hold, for example valid input during a pending request still
            // gives false.
            return !IsTapped && IsValid;
        });

        public ICommand CloseViewCommand => new Command(async () =>
        {
            IsTapped = true;

            // 解説モーダル開く用フラグ降ろす
            await AppEssentialService.DisplayFinishPagePopUpView();

            // On iOS only, tracking authorization is requested and its result passed to
            // MeasureEventIDFA before the close event is sent.
            if (DeviceUtils.IsIOS())
            {
                // iOSのみIDFA情報送信対応
                MeasureUtils.MeasureEventIDFA(await Microsoft.Maui.Controls.DependencyService.Get<INotificationService>().RequireTrackingAuthorizationForiOSAsync(false));
            }

            // クローズイベントを送信
            await MeasureEventEmailPopUp(emailPopUpCloseEventName);

            // ボタンを押せるよう変更フラグ初期化
            ((Command)CloseViewCommand).ChangeCanExecute();
            IsTapped = false;
        }, () =>
        {
            // 連打防止
            return !IsTapped;
        });

        /// <summary>
        /// Runs the single-field check on the address, then re-evaluates both fields together, so
        /// the register button follows every change.
        /// </summary>
        public ICommand ValidateEmailCommand => new Command(() =>
        {
            //メールアドレス入力情報終了時のバリデーションチェック
            helper.ValidateEmail(email);

            // メールアドレス入力欄入力文字変わるたびに検証チェック発動
            IsValid = helper.Validate(email, emailConfirm);
        });

        /// <summary>
        ///     メールアドレス（確認用）入力欄フォーカス時コマンド
        /// </summary>
        public ICommand ValidateEmailConfirmCommand => new Command(() =>
        {
            //メールアドレス（確認用）入力情報終了時のバリデーションチェック
            helper.ValidateEmailConfirm(emailConfirm);

            //メールアドレス（確認用）入力欄入力文字変わるたびに検証チェック発動
            IsValid = helper.Validate(email, emailConfirm);
        });

        public Action CloseMailPopupAction { get; set; }

        private async Task RegisterEmail()
        {
            // IsBusy stays true for the whole method and is reset at the end on every path, since
            // exceptions from the request are caught inside.
            IsBusy = true;
            // Validation is repeated here instead of trusting the last stored IsValid, and invalid
            // input skips the request entirely.
            IsValid = helper.Validate(email, emailConfirm);
            if (IsValid)
            {
                try
                {
                    // The address is sent with Session.Id, and a false result from
                    // ValidateEmailAsync is shown as the duplicate-address alert.
                    var emailRequestModel = new EmailRequestModel
                    {
                        Email = Email.Value
                    };

                    // メールアドレスが登録されているか
                    if (!await emailService.ValidateEmailAsync(emailRequestModel, Session.Id))
                    {
                        await AppEssentialService.DisplayAlert(Const.EMAIL_DUPLICATE_ERROR_TITLE, Const.EMAIL_DUPLICATE_ERROR_MESSAGE, Const.POPUP_OK);
                    }
                    else
                    {
                        var shortMessageRequestModel = new ShortMessageRequestModel()
                        {
                            Email = Email.Value,
                        };
                        // The returned value is compared with ResultType.Valid.Value and
                        // ResultType.Locked.Value, and anything else counts as invalid.
                        var result = await shortMessageService.GetAuthCodeAsync(shortMessageRequestModel);

                        // 戻り値チェック：Valid
                        if (result == ResultType.Valid.Value)
                        {
                            // The address is cached before navigating with the
                            // "EmailCreateFromHome" parameter, after which the pop-up state is
                            // ended and the registration event is sent.
                            AppCacheService.Email = Email.Value;
                            await NavigationService.NavigateToAsync<SmsEmailVerificationViewModel>("EmailCreateFromHome");

                            // 解説モーダル開く用フラグ降ろす
                            await AppEssentialService.DisplayFinishPagePopUpView();

                            // メール検証処理完了
                            TealiumSettings.TrackEvent(emailEventName);
                        }
                        // 戻り値チェック：Locked
                        else if (result == ResultType.Locked.Value)
                        {
                            // A Locked result shows the upper-limit alert, and the user stays on
                            // this modal.
                            await AppEssentialService.DisplayAlert(Const.EMAIL_UPPER_LIMIT_ERROR_TITLE, Const.LIMIT_ERROR_MESSAGE, Const.POPUP_OK);
                        }
                        else
                        {
                            // Any other result shows an alert with the invalid-address title and
                            // an empty message.
                            await AppEssentialService.DisplayAlert(Const.EMAIL_INVALID_ERROR, string.Empty, Const.POPUP_ACCEPT);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The user sees the communication alert first, then the exception is passed to
                    // HandleException with false.
                    await AppEssentialService.DisplayAlert(Const.COMMUNICATION_ERROR_TITLE, Const.COMMUNICATION_ERROR_MESSAGE, Const.POPUP_ACCEPT);
                    await HandleException(ex, false);
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// メールアドレス登録状況自動計測イベント
        /// </summary>
        /// <param name="eventName">対象イベント名</param>
        private async Task MeasureEventEmailPopUp(string eventName)
        {
            try
            {
                // The services are resolved through ViewModelLocator on each call instead of being
                // injected through the constructor.
                IFamilyKeyService familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();

                ISettingsService settingsService = ViewModelLocator.Resolve<ISettingsService>();

                var eventKeyValue = new System.Collections.Generic.Dictionary<string, object>();

                // A signed-in user is identified by the ParentSerial from the family key info, and
                // a logged-out user by the stored NoAuthParentSerial.
                if (!AppCacheService.IsNoAuth)
                {
                    //　ファミリーキー取得
                    string uuid = (await familyKeyService.PopFamilyKeyInfoAsync()).ParentSerial;

                    //　ユーザー識別子
                    eventKeyValue.Add("UID", uuid);
                }
                else
                {
                    // 未認証パターン(ログアウトしている場合)
                    eventKeyValue.Add("UID", settingsService.NoAuthParentSerial);
                }

                // The event name chosen by the caller is sent with the single "UID" entry.
                TealiumSettings.TrackEvent(eventName, eventKeyValue);
            }
            catch (Exception e)
            {
                // Any failure while measuring is caught here so it never reaches the caller; if no
                // Crashlytics service is registered, the exception is dropped without being
                // recorded.
                var crashlytics = Microsoft.Maui.Controls.DependencyService.Get<ICrashlyticsService>();
                if (crashlytics == null)
                {
                    return;
                }
                crashlytics.RecordException(e);
            }
        }

    }
}
