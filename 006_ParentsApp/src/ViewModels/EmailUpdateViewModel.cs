/*
 * Drives the change-email screen: it shows the member's current address in masked form and lets
 * the user enter a new address twice. InitializeAsync loads the parent member record through
 * IMemberService, fills CurrentEmail, and records the page view. Validation rules link the three
 * ValidatableObjects: the new address must differ from CurrentEmail, and the confirmation must
 * equal the new address. UpdateEmailAsync validates again, checks the address with IEmailService,
 * and requests an auth code via IShortMessageService. On success it caches the address and
 * navigates to verification.
 */
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Models.Email;
using ParentsApp.Models.Member;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Models.Types;
using ParentsApp.Services.Email;
using ParentsApp.Services.Member;
using ParentsApp.Services.ShortMessage;
using ParentsApp.ViewModels.Base;
using ParentsApp.Validations;

namespace ParentsApp.ViewModels
{
    public class EmailUpdateViewModel : ViewModelBase
    {
        private readonly IEmailService? emailService;
        private readonly IMemberService? memberService;
        private readonly IShortMessageService? shortMessageService;
        private ValidatableObject<string>? currentEmail;
        private ValidatableObject<string>? email;
        private ValidatableObject<string>? emailConfirm;
        private bool isValid;
        private bool isTapped;
        /// <summary>
        /// Page identifiers for Tealium and CALMEREX. Unlike the create flow, this class has no
        /// success event name.
        /// </summary>
        private readonly string viewId = "16.1.4";
        private readonly string viewName = "setting_change_email";

        public EmailUpdateViewModel(IEmailService? emailService, IMemberService? memberService, IShortMessageService? shortMessageService)
        {
            this.emailService = emailService;
            this.memberService = memberService;
            this.shortMessageService = shortMessageService;
            this.currentEmail = new ValidatableObject<string>();
            this.email = new ValidatableObject<string>();
            this.emailConfirm = new ValidatableObject<string>();
            // Runs after all three ValidatableObjects exist, because the rules reference
            // CurrentEmail and Email as objects.
            this.AddValidations();
        }
        public ValidatableObject<string>? CurrentEmail
        {
            get { return currentEmail; }
            set
            {
                currentEmail = value;
                RaisePropertyChanged(() => CurrentEmail);
            }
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
        /// A new Command is built on each read. Both validate commands recompute IsValid from both
        /// fields, not only the edited one.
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
        /// While IsTapped is set during UpdateEmailAsync, canExecute refuses a new run.
        /// </summary>
        public ICommand UpdateEmailCommand => new Command(
        execute: async () =>
        {
            IsTapped = true;
            await UpdateEmailAsync();
            ((Command)UpdateEmailCommand).ChangeCanExecute();
            IsTapped = false;
        }, canExecute: () =>
        {
            return !IsTapped;
        });

        public override async Task InitializeAsync(object? navigationData)
        {
            this.IsTapped = false;
            this.IsValid = false;
            await base.InitializeAsync(navigationData);

            try
            {
                // CustomerNumber is sent as an empty string alongside the session id.
                var parameter = new MemberRequestModel()
                {
                    CustomerNumber = string.Empty
                };
                var response = await memberService.GetMemberParentAsync(parameter, this.Session.Id);
                // A null response leaves CurrentEmail.Value unchanged. Otherwise it becomes the
                // first parent's address passed through MaskUtil.MaskEmail.
                if (response != null)
                {
                    this.currentEmail.Value = MaskUtil.MaskEmail(response.Parent?.FirstOrDefault().Email);
                }
            
                // Tracking sits inside the try after the lookup, so an exception from the lookup
                // skips recording the page view.
                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception exception)
            {
                await HandleException(exception, true);
            }

        } 

        public void BackPage()
        {
            this.NavigationService.NavigateToPreviousPage();
        }

        private async Task UpdateEmailAsync()
        {
            IsBusy = true;  
            IsValid = Validate();
            // Reads the property assigned just above, which matches the isValid field.
            if (IsValid) {
                try
                {
                    var parameter = new EmailRequestModel()
                    {
                        Email = this.email.Value
                    };
                    // False is reported as a duplicate address, and the flow stops before any auth
                    // code is requested.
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

                        // Valid continues to verification, Locked reports that the sending limit
                        // was reached, and any other result reports an invalid address.
                        if (result == ResultType.Valid.Value)
                        {
                            AppCacheService.NewEmail = Email.Value;
                            // The "EmailUpdate" navigation data distinguishes this flow from
                            // EmailCreateViewModel, which passes "EmailCreate". No Tealium event
                            // is sent on success here.
                            await NavigationService.NavigateToAsync<SmsEmailVerificationViewModel>("EmailUpdate");
                            await NavigationService.RemoveLastFromBackStackAsync();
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
            // A null or empty value returns false before Validate is called.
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
            // The new address must not equal CurrentEmail, whose Value InitializeAsync sets to the
            // masked address from the member record. TargetString holds the object rather than its
            // text, so it carries that later value when validation runs.
            this.email.Validations.Add(new IsStringNotEqualRule<string> { TargetString = this.CurrentEmail, ValidationMessage = Const.EMAIL_VALIDATION_MATCH_ERROR });
            this.emailConfirm.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.EMAIL_VALIDATION_REQUIRED_ERROR });
            // Bound to the Email object instance. Replacing Email or CurrentEmail through their
            // setters would leave these rules on the old objects.
            this.emailConfirm.Validations.Add(new IsStringEqualRule<string> { TargetString = this.Email, ValidationMessage = Const.EMAIL_VALIDATION_MISMATCH_ERROR });
        }   
    }
}
