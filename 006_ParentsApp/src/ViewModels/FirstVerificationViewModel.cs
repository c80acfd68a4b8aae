/*
 * Drives the first step of SMS phone verification: it checks the entered number against a required
 * rule and a format rule, then sends a valid number to IShortMessageService to request an
 * authentication code. InitializeAsync reads the navigation data to learn where the user came
 * from. It keeps a HomeViewModel or ConfirmMemberModel in fields, or stores a JSHandlerModel and
 * its trigger flag in AppCacheService. FirstVerificationAsync reads that same state to choose how
 * to open SmsPhoneVerificationViewModel, and CloseViewAsync reads it to choose how to leave.
 * IsTapped and IsBusy are raised around command work so the buttons refuse repeated taps while it
 * runs.
 */
using System.Windows.Input;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Extensions;
using ParentsApp.Models;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.ShortMessage;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

public class FirstVerificationViewModel : ViewModelBase
{
    private static bool isLinkEventRegister;
    /// <summary>
    /// IShortMessageService
    /// </summary>
    private readonly IShortMessageService shortMessageService;
    /// <summary>
    /// PhoneNumber
    /// </summary>
    private ValidatableObject<string> phoneNumber;
    /// <summary>
    /// IsValid
    /// </summary>
    private bool isValid;
    /// <summary>
    /// 多重クリック防止用
    /// </summary>
    private bool isTapped;

    /// <summary>
    /// HomeViewModel
    /// </summary>
    private HomeViewModel homeViewModel;
    /// <summary>
    /// Set only when InitializeAsync receives a ConfirmMemberModel; when present, a successful code
    /// request passes this model, with its pageKey changed, to the SMS code screen instead of a
    /// route string.
    /// </summary>
    private ConfirmMemberModel confirmMemberModel;

    //Tealiumに流す識別子
    private readonly string viewId = "4.1.1";
    private readonly string viewName = "regist_phonenumber";
    /// <summary>
    /// Sent as an event only after the code request returns Valid and the navigation to the SMS
    /// code screen has been awaited.
    /// </summary>
    private readonly string eventName = "event_regist_phonenumber";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="shortMessageService"></param>
    public FirstVerificationViewModel(IShortMessageService shortMessageService)
    {
        // The validation rules are attached in the constructor to the ValidatableObject created
        // here, so they exist before any binding or command validates.
        this.shortMessageService = shortMessageService;
        //モデルの初期化
        phoneNumber = new ValidatableObject<string>();
        //バリデーションの追加
        AddValidations();
    }

    /// <summary>
    /// 電話番号
    /// </summary>
    public ValidatableObject<string> PhoneNumber
    {
        get { return phoneNumber; }
        set
        {
            phoneNumber = value;
            RaisePropertyChanged(() => PhoneNumber);
        }
    }

    /// <summary>
    /// 多重クリック防止用
    /// </summary>
    public bool IsTapped
    {
        get { return isTapped; }
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// バインディングチェック用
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
    /// SMS送信ボタン表示クリック
    /// </summary>
    public ICommand SendPhoneNumber => new Command(
        async () =>
        {
            // IsTapped stays true for the whole request and navigation, which makes the
            // can-execute check below return false until it is reset.
            IsTapped = true;
            await FirstVerificationAsync();
            IsTapped = false;
            ((Command)SendPhoneNumber).ChangeCanExecute();
        },
        () =>
        {
            // The send button is enabled only while a connection is reported and no send is
            // already running.
            return IsConnected && !IsTapped;
        });

    /// <summary>
    /// 電話番号のバリデーション
    /// </summary>
    public ICommand ValidatePhoneNumberCommand
        => new Command(() =>
        {
            // Runs the phone-number check on demand and publishes the result through IsValid for
            // the view to bind to.
            ValidatePhoneNumber();
            IsValid = Validate();
        });

    public ICommand CloseViewCommand => new Command(
        async () =>
        {
            // The close button is guarded by IsTapped in the same way as the send button, but its
            // can-execute check ignores connectivity.
            IsTapped = true;
            await CloseViewAsync();
            ((Command)CloseViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    /// <summary>
    /// 初期処理
    /// </summary>
    public override Task InitializeAsync(object navigationData)
    {
        // IsValid starts false on each initialization, so the number counts as unchecked until
        // validation runs.
        IsValid = false;
        // Three navigation data types are recognized; any other value, including null, leaves the
        // stored state unchanged and the screen still opens.
        switch (navigationData)
        {
            case HomeViewModel data:
                // Kept so that CloseViewAsync can start the tutorial on it when the screen was
                // reached through a deferred deep link.
                homeViewModel = (HomeViewModel)navigationData;
                break;
            case JSHandlerModel data:
                // Storing the trigger flag in AppCacheService switches both FirstVerificationAsync
                // and CloseViewAsync to their modal push and pop handling.
                AppCacheService.TriggerFromJs = data.TriggerFromJs;
                AppCacheService.JSHandlerModel = data;
                break;
            case ConfirmMemberModel data:
                confirmMemberModel = (ConfirmMemberModel)navigationData;
                break;
        }

        //Tealiumに閲覧通知
        TealiumSettings.TrackViewIdName(viewId, viewName);
        // The same view identifiers go to both the TealiumSettings tracker and the
        // ICalmerexService implementation resolved from DependencyService.
        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);

        return base.InitializeAsync(navigationData);
    }

    /// <summary>
    /// 【初回】ショートメッセージ送信ボタン押下
    /// </summary>
    public async Task FirstVerificationAsync()
    {
        // IsBusy is set before validation and cleared at the end after success, after an alert,
        // after a handled exception, or when validation fails.
        IsBusy = true;
        IsValid = Validate();
        // resultType defaults to Invalid; when validation fails, no request is made and no alert
        // is shown, so the method only clears IsBusy.
        string resultType = ResultType.Invalid.Value;
        if (IsValid)
        {
            try
            {
                // 1.ショートメッセージ認証コード発行API
                ShortMessageRequestModel requestModel = new ShortMessageRequestModel
                {
                    PhoneNumber = PhoneNumber.Value,
                };
                // The returned code is compared with ResultType values: Valid moves on to the SMS
                // code screen, Locked shows the limit alert, and any other value shows the
                // invalid-number alert.
                resultType = await shortMessageService.GetAuthCodeAsync(requestModel);
                if (resultType == ResultType.Valid.Value)
                {
                    AppCacheService.PhoneNumber = PhoneNumber.Value;
                    // Navigation is chosen in this order: a JS-triggered flow pushes a modal page;
                    // otherwise a stored ConfirmMemberModel is forwarded with its pageKey set;
                    // otherwise the choice depends on whether a navigation modal page is on top.
                    if (AppCacheService.TriggerFromJs)
                    {
                        await NavigationService.NavigateToPushNavigationModalAsync<SmsPhoneVerificationViewModel>("PhoneNumberCreate");
                    }
                    else if (confirmMemberModel is not null)
                    {
                        confirmMemberModel.pageKey = "PhoneNumberCreate";
                        await NavigationService.NavigateToAsync<SmsPhoneVerificationViewModel>(confirmMemberModel);
                    }
                    else
                    {
                        // When a navigation modal page is on top, the SMS screen is pushed into
                        // that modal; otherwise a regular page navigation is used.
                        if (NavigationUtil.IsNavigationModalPageTop())
                        {
                            await NavigationService.NavigateToPushNavigationModalAsync<SmsPhoneVerificationViewModel>("PhoneNumberCreate");
                        }
                        else
                        {
                            await NavigationService.NavigateToAsync<SmsPhoneVerificationViewModel>("PhoneNumberCreate");
                        }
                    }

                    TealiumSettings.TrackEvent(eventName);
                }
                else if (resultType == ResultType.Locked.Value)
                {
                    // 入力した電話番号の場合は発行できない。
                    await AppEssentialService.DisplayAlert(
                        Const.PHONE_UPPER_LIMIT_ERROR_TITLE,
                        Const.LIMIT_ERROR_MESSAGE,
                        Const.POPUP_ACCEPT);
                }
                else
                {
                    await AppEssentialService.DisplayAlert(Const.PHONE_INVALID_ERROR, string.Empty, Const.POPUP_ACCEPT);
                }
            }
            catch (Exception ex)
            {
                // Failures from the request, the navigation or the alerts go to HandleException
                // with an alert enabled, and IsBusy is then cleared below.
                await HandleException(ex, isAlertDisplayed: true);
            }
        }
        IsBusy = false;
    }

    /// <summary>
    /// 戻る
    /// </summary>
    public async Task CloseViewAsync()
    {
        // A screen opened from the JS handler closes by popping the modal, calling the stored
        // ReloadAction with null, and clearing the shared trigger flag; the return skips the
        // transition reset and the tutorial steps.
        if (AppCacheService.TriggerFromJs)
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
            AppCacheService.JSHandlerModel?.ReloadAction?.Invoke(null);
            AppCacheService.TriggerFromJs = false;
            return;
        }

        // On the normal path, the pending registration transition target and the stored comment id
        // are reset before leaving.
        AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;

        AppCacheService.TempCommentIdForOpenAfterRegistedProfile = null;

        //hrefからのtutorial起動
        if (AppCacheService.IsFromDeferredDeepLink() && homeViewModel != null)
        {
            // The stored deep-link query is cleared and the HomeViewModel reference dropped, so
            // the tutorial starts from here at most once for each HomeViewModel received.
            AppCacheService.DeferredDeepLinkUriQuery = null;
            await homeViewModel?.ShowTutorialAsync();
            homeViewModel = null;
        }
        // Leaving matches how the screen may have been opened: back within the navigation modal if
        // one is on top, otherwise back one page.
        if (NavigationUtil.IsNavigationModalPageTop())
        {
            await NavigationService.NavigateToPreviousNavigationModalAsync();
        }
        else
        {
            await NavigationService.NavigateToPreviousPage();
        }
    }
    
    /// <summary>
    /// バリデーション
    /// </summary>
    private bool Validate()
    {
        // Validation here is only the phone-number check, which returns false for null or empty
        // input before the rules run; for example, an empty box gives false without calling
        // phoneNumber.Validate.
        return ValidatePhoneNumber();
    }

    /// <summary>
    /// バリデーションを追加
    /// </summary>
    private void AddValidations()
    {
        // The rules are added in this order, required first and then format, each with its own
        // message constant.
        phoneNumber.Validations.Add(
            new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.PHONE_VALIDATION_REQUIRED_ERROR });
        phoneNumber.Validations.Add(
                new PhoneNumberRule<string> { ValidationMessage = Const.PHONE_VALIDATION_FORMAT_ERROR });
    }

    /// <summary>
    /// 電話番号のLostFocus
    /// </summary>
    private bool ValidatePhoneNumber()
    {
        //入力値チェック
        return !string.IsNullOrEmpty(phoneNumber.Value) && phoneNumber.Validate();
    }

}
