/*
 * Checks a six-digit SMS code for an email address, then either saves a new or changed email or
 * moves on to password creation. InitializeAsync chooses the address and stores the caller's page
 * key from the navigation data. VerificationAsync branches on that key. The three email keys open
 * a session, call the email update service, and return to the main tab or the previous page. Any
 * other key, including the password reminder route, caches the code and email and opens password
 * creation. Wrong or locked codes show an alert and clear the six inputs.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using ParentsApp.Common;
using ParentsApp.Models.Account;
using ParentsApp.Models.Email;
using ParentsApp.Models.Navigation;
using ParentsApp.Models.Password;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Account;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Email;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.ShortMessage;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

/// <summary>
/// The six code inputs, Validate, ClearAllGrid, IsTapped, IsValid, IsBusy and HandleException come
/// from the base types.
/// </summary>
public class SmsEmailVerificationViewModel : SmsVerificationViewModelBase
{
    /// <summary>
    /// The address the code is checked against, and also the one sent to the email update service
    /// when the check passes.
    /// </summary>
    private string email;
    private readonly IAuthService authService;
    private readonly IEmailService emailService;
    private readonly IShortMessageService shortMessageService;

    /// <summary>
    /// This screen id and the name below are sent together to both analytics calls in
    /// InitializeAsync.
    /// </summary>
    private readonly string viewId = "21.1.0";
    private readonly string viewName = "send_auth_code";
    /// <summary>
    /// Set only when the navigation data is a string. It stays empty for PasswordRemindData, which
    /// sends VerificationAsync into the password creation branch.
    /// </summary>
    private string pageKeys = string.Empty;
    
    public SmsEmailVerificationViewModel(IAuthService authService, IEmailService emailService, IShortMessageService shortMessageService)
    {
        this.authService = authService;
        this.emailService = emailService;
        this.shortMessageService = shortMessageService;
        // InitializeAsync also resets IsValid to true. Only VerificationAsync replaces it with the
        // result of Validate.
        IsValid = true;
    }

    public string Email
    {
        get => email;
        set
        {
            email = value;
            RaisePropertyChanged(() => Email);
        }
    }

    /// <summary>
    /// Runs the code check. CanExecute also needs a connection, unlike the other two commands.
    /// </summary>
    public ICommand SendSmsCommand
    {
        get { return new Command(async () =>
            {
                // IsTapped stays true for the whole await, so CanExecute returns false while the
                // check and any navigation run.
                IsTapped = true;
                await VerificationAsync();
                IsTapped = false;
                ((Command)SendSmsCommand).ChangeCanExecute();
            }, () => IsConnected && !IsTapped);
        }
    }
    
    public ICommand NavigateToPasswordReminderViewCommand
    {
        get { return new Command(() =>
        {
            IsTapped = true;
            NavigateToPasswordReminderViewAsync();
            IsTapped = false;
            ((Command)NavigateToPasswordReminderViewCommand).ChangeCanExecute();
        }, () => !IsTapped); }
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
    /// Email first takes the cached current address. The branches below may replace it, depending
    /// on the route.
    /// </summary>
    public override Task InitializeAsync(object navigationData)
    {
        IsValid = true;
        Email = AppCacheService.Email;

        // "EmailUpdate" and "EmailCreate" check the code against NewEmail, the address being set.
        // "EmailCreateFromHome" uses the current cached Email. Any other string keeps the default
        // and is still stored in pageKeys.
        if (navigationData is string)   // 初回登録＆メールアドレス再設定画面から
        {
            pageKeys = (string)navigationData;
            switch (pageKeys)
            {
                case "EmailUpdate":
                    Email = AppCacheService.NewEmail;
                    break;
                case "EmailCreate":
                    Email = AppCacheService.NewEmail;
                    break;
                case "EmailCreateFromHome":
                    Email = AppCacheService.Email;
                    break;
            }
        }
        else if (navigationData is PasswordRemindData)  // パスワード再登録画面から
        {
            // The cast is non-null here because the type was just checked. The reminder's phone
            // number is written into the shared cache as well as its email.
            Email = (navigationData as PasswordRemindData)?.Email;
            AppCacheService.PhoneNumber = (navigationData as PasswordRemindData)?.PhoneNumber;
        }
        
        // Tealiumに送信画面名をダッシュボードに送信する。
        TealiumSettings.TrackViewIdName(viewId, viewName);

        // KARTEに送信画面名をダッシュボードに送信する。
        DependencyService.Get<ICalmerexService>()
            .ViewIdName(viewId, viewName);

        // The base initialization runs last, after the address and both analytics calls are done.
        return base.InitializeAsync(navigationData);
    }


    /// <summary>
    /// IsBusy is set before validation and cleared after the try block. If validation fails, no
    /// request is sent.
    /// </summary>
    public async Task VerificationAsync()
    {
        IsBusy = true;
        IsValid = Validate();

        try
        {
            if (IsValid)
            {
                // The six inputs are joined in order, so inputs 1 to 6 holding 1, 2, 3, 4, 5, 6
                // give "123456". That same string is sent both for the check and for the email
                // update.
                var smsCode = $"{SmsCode1.Value}{SmsCode2.Value}{SmsCode3.Value}{SmsCode4.Value}{SmsCode5.Value}{SmsCode6.Value}";
                var request = new ShortMessageRequestModel
                {
                    Email = Email,
                    SmsAuthCode = smsCode
                };

                // The result is compared with ResultType values. Valid continues, Locked shows the
                // limit alert, and every other value is treated as an invalid code.
                var result = await shortMessageService.ValidateAuthCodeAsync(request);

                // 認証コード一致であればメアド更新(/email)へ
                if (result == ResultType.Valid.Value)
                {
                    // Only the three email page keys update the email. Every other key, including
                    // empty, goes to password creation.
                    if (pageKeys == "EmailUpdate" || pageKeys == "EmailCreate" || pageKeys == "EmailCreateFromHome")
                    {
                        // セッション開始
                        var session = authService.PopSessionKey(true);
                        // A missing session throws, which jumps to the catch block and its shared
                        // error handling, skipping the update.
                        if (session == null)
                        {
                            throw new Exception("セッションが見つかりません");
                        }
                        
                        var emailUpdateRequestModel = new EmailRequestModel
                        {
                            Email = Email,
                            AuthenticationCode = smsCode
                        };

                        // The update returns a string. Any non-empty value counts as success, and
                        // null or empty counts as failure.
                        var isSuccessEmailUpdate = await emailService.UpdateEmailAsync(emailUpdateRequestModel, session.Id);

                        if (!string.IsNullOrEmpty(isSuccessEmailUpdate))
                        {
                            // "EmailUpdate" and "EmailCreate" differ only in the toast text. Both
                            // open the main view on tab index 4 and then clear the back stack.
                            if (pageKeys == "EmailUpdate")
                            {
                                // 変更成功
                                DependencyService.Get<IMessageService>().ShowToast(Common.Const.EMAIL_UPDATE_SUCCESS_MESSAGE, true);
                                // 全ての画面を破棄する
                                await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = 4});
                                // Navigation comes first and the back stack is removed after, so
                                // the main view is already shown when the older pages are dropped.
                                await NavigationService.RemoveBackStackAsync();
                            }
                            else if (pageKeys == "EmailCreate")
                            {
                                // 登録成功
                                DependencyService.Get<IMessageService>().ShowToast(Common.Const.EMAIL_CREATE_SUCCESS_MESSAGE, true);
                                // 全ての画面を破棄する
                                await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = 4});
                                await NavigationService.RemoveBackStackAsync();
                            }
                            else
                            {
                                // メールアドレス登録導線から来た場合
                                DependencyService.Get<IMessageService>().ShowToast(Common.Const.EMAIL_CREATE_SUCCESS_MESSAGE, true);
                                // The home route only returns one page instead of resetting the
                                // stack.
                                await NavigationService.NavigateToPreviousPage();
                            }
                        }
                        else
                        {
                            // 登録・更新失敗
                            if (pageKeys == "EmailCreateFromHome")
                            {
                                // On failure the home route also just goes back, with the create
                                // error. The other two keys show the update error and reset to the
                                // main tab.
                                DependencyService.Get<IMessageService>().ShowToast(Common.Const.CREATE_ERROR_MESSAGE, false);
                                await NavigationService.NavigateToPreviousPage();
                            }
                            else
                            {
                                DependencyService.Get<IMessageService>().ShowToast(Common.Const.UPDATE_ERROR_MESSAGE, false);
                                // 全ての画面を破棄する
                                await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = 4});
                                await NavigationService.RemoveBackStackAsync();
                            }
                        }
                    }
                    else
                    {
                        // These cached values carry the verified code and address over to password
                        // creation. That screen opens with InitialCreation false, and then the
                        // back stack is cleared.
                        AppCacheService.SmsCode = smsCode;
                        AppCacheService.Email = Email;
                        await NavigationService.NavigateToAsync<PasswordCreateViewModel>(new PasswordParameter { InitialCreation = false});
                        await NavigationService.RemoveBackStackAsync();
                    }
                } 
                else
                {
                    // ロックされた場合
                    if (result == ResultType.Locked.Value)
                    {
                        // Both the locked and the invalid branches clear all six inputs after the
                        // alert, so the next try starts empty.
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
            await HandleException(ex, true);
        }
        finally
        {
            // Runs on success, failure or exception, so a deferred deep link query is dropped
            // after any attempt.
            if (AppCacheService.IsFromDeferredDeepLink())
            {
                // 遅延ディープリンクでやってきた場合は、扱わなくする。
                AppCacheService.DeferredDeepLinkUriQuery = null;
            }
        }

        // This sits outside the finally block, so it is reached only after the catch has finished
        // handling any exception.
        IsBusy = false;
    }

    /// <summary>
    /// Despite the name, this runs synchronously and returns to the previous page.
    /// </summary>
    private void NavigateToPasswordReminderViewAsync()
    {
        // PopAsyncは設計上で使っちゃいけない。。。
        NavigationService.NavigateToPreviousPage();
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

        // The FAQ address gets a transit=app query added. It opens in the system-preferred browser
        // with the title hidden and the given toolbar and control colors.
        await Browser.OpenAsync(Helpers.UriHelper.CombineQuery(Const.URL_SMS_FAQ,"transit=app"), launchOptions);
    }
}
