/*
 * Runs the forgotten-password screen. The user enters a phone number and an email, each validated
 * as they are edited. On submit, only the email is sent to request an auth code; on success the
 * modal closes and SmsEmailVerification opens with both values in a PasswordRemindData. A second
 * button starts the initial-setting path: an event is tracked, a confirmation dialog is shown, and
 * a callback set by the caller runs. Repeat taps there are blocked by IsPushingNavigation, which
 * is held for a further second.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.ShortMessage;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using System.Threading.Tasks;

namespace ParentsApp.ViewModels
{
    public class PasswordRemindViewModel: ViewModelBase
    {
        /// <summary>
        /// How long IsPushingNavigation stays set after the initial-setting flow ends, blocking a
        /// second entry for 1000 ms.
        /// </summary>
        private const int DOUBLE_TAP_PREVENTION_MILLI_SECOND = 1000;
        private readonly IShortMessageService shortMessageService;
        private ValidatableObject<string> phoneNumber;
        private ValidatableObject<string> email;
        private bool isValid;
        private bool isTapped;
        private bool isDisplayedInitialSetting;
        /// <summary>
        /// Set for the whole of NavigateToChildEnqueteViewAsync plus the delay, so a concurrent
        /// call returns at once.
        /// </summary>
        private bool isPushingNavigation;

        public PasswordRemindViewModel(IShortMessageService shortMessageService)
        {
            this.shortMessageService = shortMessageService;
            phoneNumber = new ValidatableObject<string>();
            email = new ValidatableObject<string>();
            AddValidations();
        }

        public ValidatableObject<string> PhoneNumber
        {
            get => phoneNumber;

            set
            {
                phoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public ValidatableObject<string> Email
        {
            get => email;

            set
            {
                email = value;
                RaisePropertyChanged(() => Email);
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

        public bool IsDisplayedInitialSetting
        {
            get => isDisplayedInitialSetting;

            set
            {
                isDisplayedInitialSetting = value;
                RaisePropertyChanged(() => IsDisplayedInitialSetting);
            }
        }

        public bool IsPushingNavigation
        {
            get => isPushingNavigation;

            set
            {
                isPushingNavigation = value;
                RaisePropertyChanged(() => IsPushingNavigation);
            }
        }

        /// <summary>
        /// Set by the navigating page and awaited when the user accepts the initial-setting dialog;
        /// a null value is treated as a completed task.
        /// </summary>
        public Func<Task> OnNavigateToChildEnqueteViewAsync { get; set; }

        /// <summary>
        /// Unlike the other commands, this CanExecute also requires IsValid, which the two validate
        /// commands keep up to date.
        /// </summary>
        public ICommand RemindPasswordCommand => new Command(async () =>
        {
            IsTapped = true;
            await RemindPasswordAsync();
            IsTapped = false;
            ((Command)RemindPasswordCommand).ChangeCanExecute();
        }, () => IsConnected && !IsTapped && IsValid);

        /// <summary>
        /// Pops the modal without awaiting it.
        /// </summary>
        public ICommand PopModalCommand => new Command(() => PopModalAsync());

        public ICommand ValidatePhoneNumberCommand => new Command(() =>
        {
            ValidatePhoneNumber();
            IsValid = Validate();
        });

        public ICommand ValidateEmailCommand => new Command(() =>
        {
            ValidateEmail();
            IsValid = Validate();
        });

        /// <summary>
        /// IsTapped covers the dialog, the callback and the one-second delay, because the whole
        /// helper is awaited.
        /// </summary>
        public ICommand AccountRegistCommand => new Command(async () =>
        {
            IsTapped = true;
            await NavigateToChildEnqueteViewAsync();
            IsTapped = false;
            ((Command)AccountRegistCommand).ChangeCanExecute();
        }, () => !IsTapped);

        /// <summary>
        /// Only a navigation parameter of boolean true shows the initial-setting area; false, null
        /// or any other type hides it.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {   
            IsValid = false;
            if (navigationData is bool && (bool)navigationData)
            {
                IsDisplayedInitialSetting = true;
            }
            else
            {
                IsDisplayedInitialSetting = false;
            }
            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// Validation runs again before sending, so a stale IsValid cannot let invalid input
        /// through.
        /// </summary>
        private async Task RemindPasswordAsync()
        {
            IsBusy = true;
            IsValid = Validate();
            if (IsValid)
            {
                try
                {
                    ShortMessageRequestModel requestModel = new ShortMessageRequestModel
                    {
                        Email = Email.Value,
                    };
                    // The returned string is compared with the ResultType values: Valid continues,
                    // Locked shows the limit alert, and anything else is treated as an invalid
                    // email.
                    string result = await shortMessageService.GetAuthCodeAsync(requestModel);
                    if (result == ResultType.Valid.Value)
                    {
                        PasswordRemindData passwordRemindData = new PasswordRemindData
                        {
                            Email = Email.Value,
                            PhoneNumber = PhoneNumber.Value
                        };
                        // The modal is closed before the verification page is pushed, so that page
                        // opens on the underlying stack.
                        await NavigationService.NavigateFromModalToPreviousPage();
                        await NavigationService.NavigateToAsync<SmsEmailVerificationViewModel>(passwordRemindData);
                    }
                    else if (result == ResultType.Locked.Value)
                    {
                        await AppEssentialService.DisplayAlert(Const.EMAIL_UPPER_LIMIT_ERROR_TITLE, Const.LIMIT_ERROR_MESSAGE, Const.POPUP_ACCEPT);
                    }
                    else 
                    {
                        await AppEssentialService.DisplayAlert(Const.EMAIL_INVALID_ERROR, string.Empty, Const.POPUP_ACCEPT);
                    }
                }
                catch (Exception ex)
                {
                    await HandleException(ex, true);
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// The early return and the finally block form the repeat guard. The flag is cleared even
        /// after an exception, but only after the delay.
        /// </summary>
        private async Task NavigateToChildEnqueteViewAsync()
        {
            if (IsPushingNavigation)
            {
                return;
            }

            IsPushingNavigation = true;
            // Tracked before the dialog, so the event is recorded even when the user declines.
            MeasureEvent();
            try
            {
                // The callback runs only when the accept button is chosen.
                if (await AppEssentialService.DisplayAlert(string.Empty, Const.INITIAL_SETTING_COMFIRM_MESSAGE, Const.POPUP_ACCEPT, Const.POPUP_REJECT, false))
                {
                    await (OnNavigateToChildEnqueteViewAsync?.Invoke() ?? Task.CompletedTask);
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                await Task.Delay(DOUBLE_TAP_PREVENTION_MILLI_SECOND);
                IsPushingNavigation = false;
            }
        }

        private void PopModalAsync()
        {
            NavigationService.NavigateFromModalToPreviousPage();
        }

        /// <summary>
        /// Both checks are stored before they are combined, so each field's rules run even when the
        /// first one fails.
        /// </summary>
        private bool Validate()
        {
            bool isValidPhoneNumber = ValidatePhoneNumber();
            bool isValidEmail = ValidateEmail();
            return isValidPhoneNumber && isValidEmail;
        }

        private bool ValidatePhoneNumber()
        {
            return !string.IsNullOrEmpty(phoneNumber.Value) && phoneNumber.Validate();
        }

        private bool ValidateEmail()
        {
            return !string.IsNullOrEmpty(email.Value) && email.Validate();
        }

        /// <summary>
        /// Each field rejects empty input first and then checks its format; both rules carry their
        /// own message.
        /// </summary>
        private void AddValidations()
        {
            phoneNumber.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.USERID_VALIDATION_REQUIRED_ERROR });
            phoneNumber.Validations.Add(new PhoneNumberRule<string> { ValidationMessage = Const.USERID_VALIDATION_FORMAT_ERROR });
            email.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR });
            email.Validations.Add(new EmailRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_FORMAT_ERROR });
        }

        /// <summary>
        /// Sends a fixed Tealium event; a tracking failure is recorded to Crashlytics instead of
        /// interrupting navigation.
        /// </summary>
        public void MeasureEvent()
        {
            try
            {
                TealiumSettings.TrackEvent("event_initial_setting");
            }
            catch (Exception ex)
            {
                DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
            }
        }
    }

    /// <summary>
    /// Carries the entered email and phone number to the verification page.
    /// </summary>
    public class PasswordRemindData
    {
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
    }
}
