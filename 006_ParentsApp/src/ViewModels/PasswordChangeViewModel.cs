using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Password;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;
/// <summary>
/// Password change screen. The current password is confirmed by a login without a session, the new
/// one is saved, and then a new login with it renews the stored session.
/// </summary>
public class PasswordChangeViewModel : ViewModelBase
{
    private readonly IAuthService authService;
    private readonly IPasswordService passwordService;
    private ValidatableObject<string> nowpassword;
    private ValidatableObject<string> password;
    private ValidatableObject<string> passwordConfirm;
    private bool isValid;
    private bool isTapped;
    private readonly string viewId = "16.1.3";
    private readonly string viewName = "setting_change_password";

    public PasswordChangeViewModel(IAuthService authService, IPasswordService passwordService)
    {
        this.authService = authService;
        this.passwordService = passwordService;
        nowpassword = new ValidatableObject<string>();
        password = new ValidatableObject<string>();
        passwordConfirm = new ValidatableObject<string>();
        AddValidations();
    }

    public ValidatableObject<string> NowPassword
    {
        get => nowpassword;
        set
        {
            nowpassword = value;
            RaisePropertyChanged(() => NowPassword);
        }
    }

    public ValidatableObject<string> Password
    {
        get => password;
        set
        {
            password = value;
            RaisePropertyChanged(() => Password);
        }
    }

    public ValidatableObject<string> PasswordConfirm
    {
        get => passwordConfirm;
        set
        {
            passwordConfirm = value;
            RaisePropertyChanged(() => PasswordConfirm);
        }
    }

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

    public Func<Task> OnPasswordReminder { get; set; }

    public ICommand PasswordReminderCommand => new Command(async () =>
    {
        IsTapped = true;
        await PasswordReminderAsync();
        IsTapped = false;
        ((Command)PasswordReminderCommand).ChangeCanExecute();
    },
    () => IsConnected && !IsTapped);

    /// <summary>
    /// Each field's command first validates that field, then IsValid is recomputed from all three,
    /// so every field's error state is refreshed together.
    /// </summary>
    public ICommand ValidateNowPasswordCommand => new Command(() =>
    {
        ValidateNowPassword();
        IsValid = Validate();
    });

    public ICommand ValidatePasswordCommand => new Command(() =>
    {
        ValidatePassword();
        IsValid = Validate();
    });

    public ICommand ValidatePasswordConfirmCommand => new Command(() =>
    {
        ValidatePasswordConfirm();
        IsValid = Validate();
    });

    public ICommand ChangePasswordCommand => new Command(async () =>
    {
        IsTapped = true;
        await ChangePasswordAsync();
        ((Command)ChangePasswordCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public override async Task InitializeAsync(object navigationData)
    {
        IsTapped = false;
        IsValid = false;
        await base.InitializeAsync(navigationData);
        TealiumSettings.TrackViewIdName(viewId, viewName);
        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
    }

    /// <summary>
    /// 前の画面へ戻る
    /// </summary>
    public void BackPage()
    {
        NavigationService.NavigateToPreviousPage();
    }

    private async Task PasswordReminderAsync()
    {
        var task = OnPasswordReminder?.Invoke() ?? Task.CompletedTask;
        await task;
    }

    private async Task ChangePasswordAsync()
    {
        IsBusy = true;
        IsValid = Validate();
        if (IsValid)
        {
            try
            {
                // The current password is checked by a login request with create_session OFF,
                // which checks the password without opening a new session.
                IsValid = await ValidateAuth();
                if (!IsValid)
                {
                    await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.PASSWORD_VALIDATION_AUTH_ERROR, Const.POPUP_OK);
                    IsBusy = false;
                    // On a failed check, all three fields are cleared so the user starts over.
                    PasswordConfirm.Value = string.Empty;
                    Password.Value = string.Empty;
                    NowPassword.Value = string.Empty;
                    return;
                }

                var requestModel = new PasswordUpdateRequestModel
                {
                    Password = Password.Value
                };

                var result = await passwordService.UpdatePasswordAsync(requestModel, Session.Id);

                // A false result is turned into an exception so the catch shows the error and
                // clears the fields.
                if (!result)
                {
                    throw new Exception(Const.UPDATE_ERROR_MESSAGE);
                }
                // 変更したパスワードでログイン処理を行いセッション更新
                var loginData = new Dictionary<string, string>
                {
                    {"user_name", authService.PopSession().LoginId},
                    {"user_password", Password.Value},
                    {"app_id", App.AppConfigs.AppId},
                    {"service_code", App.AppConfigs.ServiceCode},
                    {"create_session", "ON"}
                };
                var loginResponseModel = await authService.Login(loginData);

                if (loginResponseModel.Result == AuthResultType.OK.Value)
                {
                    // sessionを更新
                    authService.PushSession(loginResponseModel);
                    var sessionKey = authService.PopSessionKey(true);
                    // The new session id is stored as the access token for later requests.
                    SettingsService.AuthAccessToken = sessionKey!.Id;
                    DependencyService.Get<IMessageService>().ShowToast(Const.PASSWORD_UPDATE_SUCCESS_MESSAGE, success: true);
                    await NavigationService.NavigateToPreviousPage();
                }
                else
                {
                    // If the relogin fails, the user goes to sign-in and the back stack is
                    // cleared, so no screen that needs the old session can be reached.
                    await NavigationService.NavigateToAsync<SignInViewModel>();
                    await NavigationService.RemoveBackStackAsync();
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                PasswordConfirm.Value = string.Empty;
                Password.Value = string.Empty;
                NowPassword.Value = string.Empty;
            }
        }
        IsBusy = false;
    }

    /// <summary>
    /// All three checks run without short-circuiting, so each field shows its own error message.
    /// </summary>
    private bool Validate()
    {
        var isValidNowPassword = ValidateNowPassword();
        var isValidPassword = ValidatePassword();
        var isValidPasswordConfirm = ValidatePasswordConfirm();

        return isValidNowPassword && isValidPassword && isValidPasswordConfirm;
    }

    private async Task<bool> ValidateAuth()
    {
        var session = authService.PopSession();
        var loginData = new Dictionary<string, string>
        {
            {"user_name", session.LoginId},
            {"user_password", NowPassword.Value},
            {"app_id", App.AppConfigs.AppId},
            {"service_code", App.AppConfigs.ServiceCode},
            {"create_session", "OFF"}
        };
        var loginResponseModel = await authService.Login(loginData);
        return AuthResultType.OK.Value.Equals(loginResponseModel.Result);
    }

    private bool ValidateNowPassword()
    {
        // Empty input returns false without running the rules.
        return !string.IsNullOrEmpty(nowpassword.Value) && nowpassword.Validate();
    }

    private bool ValidatePassword()
    {
        return !string.IsNullOrEmpty(password.Value) && password.Validate();
    }

    private bool ValidatePasswordConfirm()
    {
        return !string.IsNullOrEmpty(passwordConfirm.Value) && passwordConfirm.Validate();
    }

    private void AddValidations()
    {
        nowpassword.Validations.Add(new IsNotNullOrEmptyRule<string>()
        {
            ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR
        });
        nowpassword.Validations.Add(new PasswordRule<string>()
        {
            ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR
        });
        password.Validations.Add(new IsNotNullOrEmptyRule<string>()
        {
            ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR
        });
        password.Validations.Add(new PasswordRule<string>()
        {
            ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR
        });
        passwordConfirm.Validations.Add(new IsNotNullOrEmptyRule<string>()
        {
            ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR
        });
        // The confirmation field is compared with the new Password field, not the current one.
        passwordConfirm.Validations.Add(new IsStringEqualRule<string>()
        {
            TargetString = Password,
            ValidationMessage = Const.PASSWORD_VALIDATION_MISMATCH_ERROR
        });
    }
}
