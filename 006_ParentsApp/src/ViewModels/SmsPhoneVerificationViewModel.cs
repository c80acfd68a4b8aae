/*
 * Checks a six-digit SMS code for a phone number, either to change the number of a signed-in
 * account or as a step in account registration. InitializeAsync reads a page key, from a plain
 * string or from a ConfirmMemberModel. For "PhoneNumberUpdate" it uses the new number; otherwise
 * it uses the cached number and sends screen analytics. SecondVerificationAsync checks the code. A
 * number change updates the account under a session and returns to the main tab. Registration
 * opens password creation on the modal or normal stack, depending on how the screen was reached,
 * and caches the code. CloseView and the back-to-first-step command follow the same modal or
 * normal split.
 */
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Account;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Account;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.ShortMessage;
using ParentsApp.ViewModels.Base;
using ParentsApp.Models.Navigation;
using ParentsApp.Models.Password;

namespace ParentsApp.ViewModels;

/// <summary>
/// The six code inputs, Validate, ClearAllGrid and the shared flags come from the base types.
/// </summary>
public class SmsPhoneVerificationViewModel : SmsVerificationViewModelBase
{
    private readonly IAccountService accountService;
    private readonly IAuthService authService;
    private readonly IShortMessageService shortMessageService;
    private string phoneNumber;
    /// <summary>
    /// Set only when the navigation data is a ConfirmMemberModel. When present, registration passes
    /// it on to password creation on the normal stack.
    /// </summary>
    private ConfirmMemberModel confirmMemberModel;
    private readonly string viewId = "4.1.2";
    private readonly string viewName = "regist_phone_authcode";
    /// <summary>
    /// The registration step label. InitializeAsync clears it for a number change.
    /// </summary>
    private string pagingTitle = "アカウント登録(２/３)";
    /// <summary>
    /// Holds "PhoneNumberUpdate" for a number change. Any other value, including empty, follows the
    /// registration path.
    /// </summary>
    private string pageKeys = string.Empty;

    public SmsPhoneVerificationViewModel(IAccountService accountService, IAuthService authService, IShortMessageService shortMessageService)
    {
        this.accountService = accountService;
        this.authService = authService;
        this.shortMessageService = shortMessageService;
        IsValid = true;
    }

    public string PhoneNumber
    {
        get => phoneNumber;
        set
        {
            phoneNumber = value;
            RaisePropertyChanged(() => PhoneNumber);
        }
    }
    public string PagingTitle
    {
        get => pagingTitle;
        set
        {
            pagingTitle = value;
            RaisePropertyChanged(() => PagingTitle);
        }
    }

    public ICommand SendSmsCommand
    {
        get { return new Command(async () =>
            {
                IsTapped = true;
                await SecondVerificationAsync();
                IsTapped = false;
                ((Command)SendSmsCommand).ChangeCanExecute();
            }, () => IsConnected && !IsTapped);
        }
    }

    public ICommand NavigateToFirstVerificationViewCommand
    {
        get { return new Command(async () =>
            {
                IsTapped = true;
                await NavigateToFirstVerificationViewAsync();
                IsTapped = false;
                ((Command)NavigateToFirstVerificationViewCommand).ChangeCanExecute();
            }, () => !IsTapped);
        }
    }
    public ICommand OpenFaqAsyncCommand
    {
        get { return new Command(async () =>
            {
                IsTapped = true;
                await OpenFaqAsync();
                IsTapped = false;
                ((Command)OpenFaqAsyncCommand).ChangeCanExecute();
            }, () => !IsTapped);
        }
    }

    /// <summary>
    /// Unlike the other commands, CloseView runs synchronously, and ChangeCanExecute is called
    /// before IsTapped is reset.
    /// </summary>
    public ICommand CloseViewCommand
    {
        get { return new Command(() =>
            {
                IsTapped = true;
                CloseView();
                ((Command)CloseViewCommand).ChangeCanExecute();
                IsTapped = false;
            }, () => !IsTapped);
        }
    }
    

    /// <summary>
    /// Navigation data that is neither a string nor a ConfirmMemberModel leaves pageKeys,
    /// PhoneNumber and PagingTitle unchanged. It also sends no analytics.
    /// </summary>
    public override Task InitializeAsync(object navigationData)
    {
        IsValid = true;

        if (navigationData is string)   // モーダル表示の場合
        {
            pageKeys = (string)navigationData;
            // A number change uses NewPhoneNumber and sends no screen analytics. Every other key
            // uses the cached PhoneNumber and sends the registration screen id and name.
            if (pageKeys == "PhoneNumberUpdate")
            {
                //電話番号変更
                PagingTitle = string.Empty;
                PhoneNumber = AppCacheService.NewPhoneNumber;
            }
            else
            {
                // AppCacheService.PhoneNumberも電話番号変更時と合わせて（20250220）
                PhoneNumber = AppCacheService.PhoneNumber;
                // Tealiumに送信画面名をダッシュボードに送信する。
                TealiumSettings.TrackViewIdName(viewId, viewName);

                // KARTEに送信画面名をダッシュボードに送信する。
                DependencyService.Get<ICalmerexService>()
                    .ViewIdName(viewId, viewName);
            }
        } 
        else if (navigationData is ConfirmMemberModel)    // パスワード登録社確認画面からの戻り
        {
            // Same choice as the string branch, but the key is read from the model's pageKey.
            confirmMemberModel = (ConfirmMemberModel)navigationData;
            pageKeys = confirmMemberModel.pageKey;
            if (pageKeys == "PhoneNumberUpdate")
            {
                //電話番号変更
                PagingTitle = string.Empty;
                PhoneNumber = AppCacheService.NewPhoneNumber;
            }
            else
            {
                // AppCacheService.PhoneNumberも電話番号変更時と合わせて（20250220）
                PhoneNumber = AppCacheService.PhoneNumber;
                // Tealiumに送信画面名をダッシュボードに送信する。
                TealiumSettings.TrackViewIdName(viewId, viewName);

                // KARTEに送信画面名をダッシュボードに送信する。
                DependencyService.Get<ICalmerexService>()
                    .ViewIdName(viewId, viewName);
            }
        }
        // Runs after the number and title are set, for every kind of navigation data.
        return base.InitializeAsync(navigationData);
    }
    
    /// <summary>
    /// IsBusy is set first and cleared after the try block. There is no finally block here.
    /// </summary>
    public async Task SecondVerificationAsync()
    {
        IsBusy = true;
        IsValid = Validate();

        // The cached code is cleared before any check. A failed, locked or invalid attempt
        // therefore leaves it empty, and only a registration success sets it again.
        AppCacheService.SmsCode = string.Empty;
        
        try
        {
            // SMS認証コードのバリデーションチェック
            if (IsValid)
            {
                // Joined in input order, for example 1, 2, 3, 4, 5, 6 gives "123456". The inputs
                // are then cleared right away, since the code is now held in this local.
                var smsCode = $"{SmsCode1.Value}{SmsCode2.Value}{SmsCode3.Value}{SmsCode4.Value}{SmsCode5.Value}{SmsCode6.Value}";

                // 入力済みのSMS認証コードを削除
                ClearAllGrid();

                var request = new ShortMessageRequestModel
                {
                    PhoneNumber = PhoneNumber,
                    SmsAuthCode = smsCode
                };

                // Valid continues, Locked shows the limit alert, and every other result is treated
                // as an invalid code.
                var result = await shortMessageService.ValidateAuthCodeAsync(request);

                // 認証コード一致であればパスワード登録社へ
                if (result == ResultType.Valid.Value)
                {
                    // Only a number change needs a session and an account update. Registration
                    // just moves on.
                    if (pageKeys == "PhoneNumberUpdate")
                    {
                        // セッション開始
                        var session = authService.PopSessionKey(true);
                        if (session == null)
                        {
                            // A missing session throws into the catch block, so no update is
                            // attempted.
                            throw new Exception("セッションが見つかりません");
                        }
                        
                        var accountUpdateRequestModel = new AccountUpdateRequestModel
                        {
                            PhoneNumber = PhoneNumber,
                            AuthenticationCode = smsCode
                        };

                        // The update reports success as a bool. Success or failure, the user ends
                        // on the main view at tab index 4 with the back stack removed.
                        if (await accountService.UpdateAccountAsync(accountUpdateRequestModel, session.Id))
                        {
                            // The cache now holds the new number, so later screens that read
                            // PhoneNumber see the changed value.
                            AppCacheService.PhoneNumber = PhoneNumber;
                            // 変更成功
                            DependencyService.Get<IMessageService>().ShowToast(Common.Const.PHONE_UPDATE_SUCCESS_MESSAGE, true);
                            // 全ての画面を破棄する
                            await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = 4});
                            await NavigationService.RemoveBackStackAsync();
                        }
                        else
                        {
                            // 登録・更新失敗
                            DependencyService.Get<IMessageService>().ShowToast(Const.UPDATE_ERROR_MESSAGE, false);
                            // 全ての画面を破棄する
                            await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = 4});
                            await NavigationService.RemoveBackStackAsync();
                        }
                    }
                    else
                    {
                        // モーダルから呼ばれたとき
                        if (AppCacheService.TriggerFromJs)
                        {
                            // When the flow started from the script trigger, password creation is
                            // pushed on the modal stack. The last modal page is then removed, so
                            // this screen is replaced.
                            await NavigationService.NavigateToPushNavigationModalAsync<PasswordCreateViewModel>(null);
                            await NavigationService.RemoveLastFromBackStackNavigationModalAsync();
                        }
                        else 
                        {
                            // confirmMember画面から遷移された場合
                            if(confirmMemberModel != null)
                            {
                                // Coming back from the confirm member screen, its model is passed
                                // on to password creation. This page is dropped from the normal
                                // back stack.
                                await NavigationService.NavigateToAsync<PasswordCreateViewModel>(confirmMemberModel);
                                await NavigationService.RemoveLastFromBackStackAsync();
                            }
                            else
                            {
                                // 外部から起動された場合、通常アカウント登録導線へ遷移
                                if (NavigationUtil.IsNavigationModalPageTop())
                                {
                                    // A launch from outside the app shows this screen as a modal,
                                    // so the modal stack is used when a modal page is on top.
                                    await NavigationService.NavigateToPushNavigationModalAsync<PasswordCreateViewModel>(null);
                                    await NavigationService.RemoveLastFromBackStackNavigationModalAsync();
                                }
                                else
                                {
                                    await NavigationService.NavigateToAsync<PasswordCreateViewModel>();
                                    await NavigationService.RemoveLastFromBackStackAsync();
                                }
                            }
                            
                        }

                        // The code is cached only after the navigation above completes.
                        AppCacheService.SmsCode = smsCode;
                    }
                }
                else
                {
                    // ロックされた場合
                    if (result == ResultType.Locked.Value)
                    {
                        // The inputs were already cleared before the request. Clearing them again
                        // here keeps both error branches the same.
                        await AppEssentialService.DisplayAlert(Common.Const.SMS_LIMIT_ERROR_TITLE, Common.Const.LIMIT_ERROR_MESSAGE, Common.Const.POPUP_OK);
                        ClearAllGrid();
                    }
                    else
                    {
                        // 無効な認証コードの場合
                        await AppEssentialService.DisplayAlert(Common.Const.SMS_INVALID_ERROR, string.Empty, Common.Const.POPUP_OK);
                        ClearAllGrid();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // 共通エラーハンドリング処理
            await HandleException(ex,true);
        }

        // Reached after the catch block's error handling too, so the busy state ends on every
        // path.
        IsBusy = false;
    }


    // モーダルに対応した画面戻る
    public void CloseView()
    {
        // Pops the modal stack when the flow came from the script trigger or a modal page is on
        // top; otherwise it goes back on the normal stack.
        if (AppCacheService.TriggerFromJs)
        {
            NavigationService.NavigateToPreviousNavigationModalAsync();
        } else if(NavigationUtil.IsNavigationModalPageTop())
        {   // 外部ブラウザからの起動は、モーダルで表示されてしまう。
            NavigationService.NavigateToPreviousNavigationModalAsync();
        }
        else
        {
            NavigationService.NavigateToPreviousPage();
        }
    }
    
    /// <summary>
    /// For a number change, this reopens the number entry screen and removes this page.
    /// Registration goes back through CloseView instead.
    /// </summary>
    private async Task NavigateToFirstVerificationViewAsync()
    {
        if (pageKeys == "PhoneNumberUpdate")
        {
            await NavigationService.NavigateToAsync<PhoneNumberUpdateViewModel>();
            await NavigationService.RemoveLastFromBackStackAsync();
        }
        else
        {
            CloseView();
        }
    }
    
    private async Task OpenFaqAsync()
    {
        var launchOptions = new BrowserLaunchOptions
        {
            LaunchMode = BrowserLaunchMode.SystemPreferred,
            TitleMode = BrowserTitleMode.Hide,
            PreferredToolbarColor = Colors.AliceBlue,
            PreferredControlColor = Colors.Violet
        };

        // Same FAQ address and browser options as the email verification screen, with transit=app
        // appended.
        await Browser.OpenAsync(Helpers.UriHelper.CombineQuery(Const.URL_SMS_FAQ,"transit=app"), launchOptions);
    }

}
