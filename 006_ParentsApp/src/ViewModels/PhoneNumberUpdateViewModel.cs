/*
 * Lets the user replace their stored phone number. Two entry fields are bound to validated
 * objects, and the cached current number is loaded when the page initializes. The update command
 * revalidates both fields, then asks the short message service to send an authentication code to
 * the new number. The new number must be non-empty, match the phone format and differ from the
 * current number; the confirmation must be non-empty and equal the new number. A Valid result
 * caches the new number and moves to SMS verification, while Locked and any other result show an
 * alert instead.
 */
using ParentsApp.Common;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.ShortMessage;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Services.Navigation;

namespace ParentsApp.ViewModels
{
    public class PhoneNumberUpdateViewModel : ViewModelBase
    {
        /// <summary>
        /// Injected through the constructor and used only by UpdateAsync to request an
        /// authentication code.
        /// </summary>
        private readonly IShortMessageService shortMessageService;

        private ValidatableObject<string> phoneNumber;

        private ValidatableObject<string> phoneNumberConfirm;

        /// <summary>
        /// Holds the number already on file; its Value is filled in InitializeAsync and is the
        /// comparison target of the not-equal rule on the new number.
        /// </summary>
        private ValidatableObject<string> currentPhoneNumber;

        private bool isValid;

        /// <summary>
        /// Feeds UpdateCommand's CanExecute predicate, so a second tap is refused while an update
        /// is running.
        /// </summary>
        private bool isTapped;

        /// <summary>
        /// Sent with viewName to both tracking calls in InitializeAsync.
        /// </summary>
        private readonly string viewId = "16.1.2";

        private readonly string viewName = "setting_change_phonenumber";

        public PhoneNumberUpdateViewModel(IShortMessageService shortMessageService)
        {
            this.shortMessageService = shortMessageService;
            currentPhoneNumber = new ValidatableObject<string>();
            phoneNumber = new ValidatableObject<string>();
            phoneNumberConfirm = new ValidatableObject<string>();
            // Must run after the three objects are created, because the rules take
            // CurrentPhoneNumber and PhoneNumber as their comparison targets.
            AddValidations();
        }

        public ValidatableObject<string> CurrentPhoneNumber
        {
            get { return currentPhoneNumber; }
            set
            {
                currentPhoneNumber = value;
                RaisePropertyChanged(() => CurrentPhoneNumber);
            }
        }

        public ValidatableObject<string> PhoneNumber
        {
            get { return phoneNumber; }
            set
            {
                phoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public ValidatableObject<string> PhoneNumberConfirm
        {
            get { return phoneNumberConfirm; }
            set
            {
                phoneNumberConfirm = value;
                RaisePropertyChanged(() => PhoneNumberConfirm);
            }
        }

        public bool IsValid
        {
            get { return isValid; }
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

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
        /// Each get builds a new Command; it checks only the new-number field, then recomputes
        /// IsValid over both fields.
        /// </summary>
        public ICommand ValidatePhoneNumberCommand => new Command(() =>
        {
            ValidatePhoneNumber();
            IsValid = Validate();
        });

        public ICommand ValidatePhoneNumberConfirmCommand => new Command(() =>
        {
            ValidatePhoneNumberConfirm();
            IsValid = Validate();
        });

        /// <summary>
        /// Sets IsTapped for the whole update and clears it at the end; the predicate returns false
        /// while IsTapped is true.
        /// </summary>
        public ICommand UpdateCommand => new Command(async () =>
        {
            IsTapped = true;
            await UpdateAsync();
            ((Command)UpdateCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            // The not-equal rule only has the real current number to compare against after this
            // line runs.
            currentPhoneNumber.Value = AppCacheService.PhoneNumber;

            IsTapped = false;

            // Tealiumトラッキング
            TealiumSettings.TrackViewIdName(viewId, viewName);
            // kate log
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }

        public void BackPage()
        {
            NavigationService.NavigateToPreviousPage();
        }

        private async Task UpdateAsync()
        {
            IsBusy = true;

            // Both fields are checked again at submit time, so input that never fired the field
            // commands is still validated.
            IsValid = Validate();

            if (IsValid)
            {
                try
                {
                    var request = new ShortMessageRequestModel
                    {
                        PhoneNumber = phoneNumber.Value
                    };

                    // The result is compared with the Value of ResultType members; anything other
                    // than Valid or Locked falls to the generic invalid-number alert.
                    var resultState = await shortMessageService.GetAuthCodeAsync(request);

                    if (resultState == ResultType.Valid.Value)
                    {
                        // The new number is cached only on a Valid result, before the navigation
                        // below.
                        AppCacheService.NewPhoneNumber = PhoneNumber.Value;

                        await NavigationService.NavigateToAsync<SmsPhoneVerificationViewModel>("PhoneNumberUpdate");
                        // Runs after the push to the verification page has completed.
                        await NavigationService.RemoveLastFromBackStackAsync();
                    }
                    else if (resultState == ResultType.Locked.Value)
                    {
                        await AppEssentialService.DisplayAlert(Const.PHONE_UPPER_LIMIT_ERROR_TITLE,
                            Const.LIMIT_ERROR_MESSAGE,
                            Const.POPUP_ACCEPT);
                    }
                    else
                    {
                        await AppEssentialService.DisplayAlert(Const.PHONE_INVALID_ERROR,
                            string.Empty,
                            Const.POPUP_ACCEPT);
                    }
                }
                catch (Exception ex)
                {
                    // Service or network failures go to the base handler, and execution then
                    // continues to clear IsBusy.
                    await HandleException(ex);
                }
            }

            // Reached on invalid input and after a handled exception, so the busy indicator is
            // cleared in both cases.
            IsBusy = false;
        }

        private bool Validate()
        {
            // Both checks are stored in locals before they are combined, so both fields run their
            // rules even when the first fails.
            var isValidPhoneNumber = ValidatePhoneNumber();
            var isValidPhoneNumberConfirm = ValidatePhoneNumberConfirm();
            return isValidPhoneNumber && isValidPhoneNumberConfirm;
        }

        private bool ValidatePhoneNumber()
        {
            // An empty value returns false without running the rules at all.
            return !string.IsNullOrEmpty(phoneNumber.Value) && phoneNumber.Validate();
        }

        private bool ValidatePhoneNumberConfirm()
        {
            return !string.IsNullOrEmpty(phoneNumberConfirm.Value) && phoneNumberConfirm.Validate();
        }

        private void AddValidations()
        {
            phoneNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
            { ValidationMessage = Const.PHONE_VALIDATION_REQUIRED_ERROR });

            phoneNumber.Validations.Add(new PhoneNumberRule<string>
            { ValidationMessage = Const.PHONE_VALIDATION_FORMAT_ERROR });

            // The rule gets the CurrentPhoneNumber object rather than a string, so it can be set
            // up here before InitializeAsync fills in that object's Value.
            phoneNumber.Validations.Add(new IsStringNotEqualRule<string>
            {
                TargetString = CurrentPhoneNumber,
                ValidationMessage = Const.PHONE_VALIDATION_MATCH_ERROR
            });

            // An empty confirmation reports the mismatch message, not a separate required message.
            phoneNumberConfirm.Validations.Add(new IsNotNullOrEmptyRule<string>
            { ValidationMessage = Const.PHONE_VALIDATION_MISMATCH_ERROR });

            // Ties the confirmation to the PhoneNumber object, so it passes only when both fields
            // hold the same text.
            phoneNumberConfirm.Validations.Add(new IsStringEqualRule<string>
            {
                TargetString = PhoneNumber,
                ValidationMessage = Const.PHONE_VALIDATION_MISMATCH_ERROR
            });
        }
    }
}
