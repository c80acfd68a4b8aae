/*
 * Drives a screen where the user enters a new email address twice and starts registering it. Two
 * ValidatableObject fields hold the address and its confirmation. AddValidations attaches their
 * rules in the constructor, and the validate commands recompute IsValid as the user edits.
 * CreateCommand runs CreateAsync, which validates again and asks IEmailService whether the address
 * is accepted. It then requests an auth code through IShortMessageService and, on success, caches
 * the address in AppCacheService and moves on to verification. InitializeAsync resets the tap and
 * validity flags and records the page view with Tealium and CALMEREX.
 */
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Models.Email;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services.Email;
using ParentsApp.Services.ShortMessage;
using ParentsApp.ViewModels.Base;
using ParentsApp.Validations;

namespace ParentsApp.ViewModels
{
    public class EmailCreateViewModel : ViewModelBase
    {
        private readonly IEmailService? emailService;
        private readonly IShortMessageService? shortMessageService;
        private ValidatableObject<string>? email;
        private ValidatableObject<string>? emailConfirm;
        private bool isValid;
        private bool isTapped;
        /// <summary>
        /// Identifiers sent to Tealium and CALMEREX for the page view; eventName is tracked only
        /// after a successful move to verification.
        /// </summary>
        private readonly string viewId = "20.1.0";
        private readonly string viewName = "regist_email";
        private readonly string eventName = "event_regist_email";
        
        public EmailCreateViewModel(IEmailService? emailService, IShortMessageService? shortMessageService)
        {
            this.emailService = emailService;
            this.shortMessageService = shortMessageService;
            this.email = new ValidatableObject<string>();
            this.emailConfirm = new ValidatableObject<string>();
            // Must run after both ValidatableObjects exist, because the confirmation rule keeps a
            // reference to the email object itself.
            this.AddValidations();
        }

        public ValidatableObject<string>? Email
        {
            get { return email; }
            set
            {
                email = value;
                RaisePropertyChanged(() => Email);
            }
        }
        public ValidatableObject<string>? EmailConfirm
        {
            get { return emailConfirm; }
            set
            {
                emailConfirm = value;
                RaisePropertyChanged(() => EmailConfirm);
            }
        }
        public bool IsValid
        {
            get => this.isValid;
            set
            {
                this.isValid = value;
                this.RaisePropertyChanged(() => this.IsValid);
            }
        }
        public bool IsTapped
        {
            get => this.isTapped;
            set
            {
                this.isTapped = value;
                this.RaisePropertyChanged(() => this.IsTapped);
            }
        }

        /// <summary>
        /// A new Command is built on each read. It runs the full Validate, so IsValid becomes true
        /// only when both fields pass, not just the one being edited.
        /// </summary>
        public ICommand ValidateEmailCommand =>
         new Command(() =>
         {
             this.ValidateEmail();
             this.IsValid = this.Validate();
         });

         public ICommand ValidateEmailConfirmCommand =>
         new Command(() =>
         {
             this.ValidateEmailConfirm();
             this.IsValid = this.Validate();
         });

        /// <summary>
        /// IsTapped stays true while CreateAsync runs, and canExecute reads it, so a second tap
        /// during the request is refused.
        /// </summary>
        public ICommand CreateCommand => new Command(
        execute: async () =>
        {
            IsTapped = true;
            await CreateAsync();
            ((Command)CreateCommand).ChangeCanExecute();
            IsTapped = false;
        }, canExecute: () =>
        {
            return !IsTapped;
        });

        /// <summary>
        /// Clears flags left from a previous visit before the base initialization and tracking run.
        /// </summary>
        public override async Task InitializeAsync(object? navigationData)
        {
            this.IsTapped = false;
            this.IsValid = false;
            await base.InitializeAsync(navigationData);

            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);
        } 

        public void BackPage()
        {
            this.NavigationService.NavigateToPreviousPage();
        }

        private async Task CreateAsync()
        {
            IsBusy = true;  
            // Validation is repeated here rather than trusting IsValid, so a submit with no
            // earlier edits still checks both fields.
            IsValid = Validate();
            if (isValid) {
                try
                {
                    var parameter = new EmailRequestModel()
                    {
                        Email = Email.Value
                    };
                    // A false result is reported as a duplicate address, and no auth code is
                    // requested.
                    if (!await emailService.ValidateEmailAsync(parameter, Session.Id))
                    {
                        await AppEssentialService.DisplayAlert(Const.EMAIL_DUPLICATE_ERROR_TITLE, Const.EMAIL_DUPLICATE_ERROR_MESSAGE, Const.POPUP_OK);
                    }
                    else
                    {
                        var smsparameter = new ShortMessageRequestModel()
                        {
                            Email = Email.Value
                        };
                        var result = await shortMessageService.GetAuthCodeAsync(smsparameter);

                        // The result is compared with ResultType values. Valid continues, Locked
                        // means the sending limit was reached, and anything else is reported as an
                        // invalid address.
                        if (result == ResultType.Valid.Value)
                        {
                            // The address is left in AppCacheService.NewEmail before navigating,
                            // with "EmailCreate" as navigation data. RemoveLastFromBackStackAsync
                            // then drops a back-stack entry.
                            AppCacheService.NewEmail = Email.Value;
                            await NavigationService.NavigateToAsync<SmsEmailVerificationViewModel>("EmailCreate");
                            await NavigationService.RemoveLastFromBackStackAsync();
                            TealiumSettings.TrackEvent(eventName, null);
                        }
                        else if (result == ResultType.Locked.Value)
                        {
                            await AppEssentialService.DisplayAlert(Const.EMAIL_UPPER_LIMIT_ERROR_TITLE, Const.LIMIT_ERROR_MESSAGE, Const.POPUP_OK);
                        }
                        else
                        {
                            await AppEssentialService.DisplayAlert(Const.EMAIL_INVALID_ERROR, string.Empty, Const.POPUP_ACCEPT);
                        }
                    }
                }
                catch (Exception exception)
                {
                    await HandleException(exception, true);
                }
            }

            // Reset after the invalid-input path and the handled-exception path alike.
            IsBusy = false;
        }

        private bool Validate()
        {
            bool isEmailValid = this.ValidateEmail();
            bool isConfirmEmailValid = this.ValidateEmailConfirm();
            return isEmailValid && isConfirmEmailValid;
        }

        private bool ValidateEmail()
        {
            // A null or empty value returns false without calling Validate.
            return !string.IsNullOrEmpty(email.Value) && email.Validate();
        }
        private bool ValidateEmailConfirm()
        {
            return !string.IsNullOrEmpty(emailConfirm.Value) && emailConfirm.Validate();
        }

        private void AddValidations()
        {
            this.email.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR });
            this.email.Validations.Add(new EmailRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_FORMAT_ERROR });
            this.emailConfirm.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR });
            // TargetString is the email ValidatableObject instance held in the field, not a copy
            // of its text. Replacing Email through its setter would leave this rule bound to the
            // old object.
            this.emailConfirm.Validations.Add(new IsStringEqualRule<string> { TargetString = this.email, ValidationMessage = Const.EMAIL_VALIDATION_MISMATCH_ERROR });
        }
    }
}
