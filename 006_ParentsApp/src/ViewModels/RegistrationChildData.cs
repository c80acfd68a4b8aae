/*
 * Holds the fields of a child registration form as bindable properties. Each text field is a
 * ValidatableObject<string> wrapper, and the birthday is a plain DateTime. Every setter replaces
 * the stored object and raises a property-changed notification for that property, so bound views
 * refresh. The class attaches no validation rules to the wrappers itself.
 */
using ParentsApp.Models.Auth;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.Analytics;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class RegistrationChildData : ViewModelBase
    {
        /// <summary>
        /// Each wrapper is created when the object is built, so a binding to NickName.Value finds a
        /// wrapper from the start; it becomes null only if a setter is given null.
        /// </summary>
        ValidatableObject<string> nickName = new ValidatableObject<string>();
        public ValidatableObject<string> NickName
        {
            get { return this.nickName; }
            set
            {
                // Assigning a new wrapper swaps the whole object, so bindings follow the new
                // instance only because of the notification raised next.
                nickName = value;
                RaisePropertyChanged(() => NickName);
            }
        }

        ValidatableObject<string> lastName = new ValidatableObject<string>();
        public ValidatableObject<string> LastName
        {
            get { return this.lastName; }
            set
            {
                lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        ValidatableObject<string> firstName = new ValidatableObject<string>();
        public ValidatableObject<string> FirstName
        {
            get { return this.firstName; }
            set
            {
                firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        ValidatableObject<string> lastNameKana = new ValidatableObject<string>();
        public ValidatableObject<string> LastNameKana
        {
            get { return this.lastNameKana; }
            set
            {
                lastNameKana = value;
                RaisePropertyChanged(() => LastNameKana);
            }
        }

        ValidatableObject<string> firstNameKana = new ValidatableObject<string>();
        public ValidatableObject<string> FirstNameKana
        {
            get { return this.firstNameKana; }
            set
            {
                firstNameKana = value;
                RaisePropertyChanged(() => FirstNameKana);
            }
        }

        /// <summary>
        /// LoadedAddress and InputAddress are two separate wrappers; nothing in this class copies
        /// one into the other or picks between them.
        /// </summary>
        ValidatableObject<string> loadedAddress = new ValidatableObject<string>();
        public ValidatableObject<string> LoadedAddress
        {
            get { return this.loadedAddress; }
            set
            {
                loadedAddress = value;
                RaisePropertyChanged(() => LoadedAddress);
            }
        }

        ValidatableObject<string> inputAddress = new ValidatableObject<string>();
        public ValidatableObject<string> InputAddress
        {
            get { return this.inputAddress; }
            set
            {
                inputAddress = value;
                RaisePropertyChanged(() => InputAddress);
            }
        }

        ValidatableObject<string> zipCode = new ValidatableObject<string>();
        public ValidatableObject<string> ZipCode
        {
            get { return this.zipCode; }
            set
            {
                zipCode = value;
                RaisePropertyChanged(() => ZipCode);
            }
        }

        /// <summary>
        /// Defaults to DateTime.Now at construction, time of day included, so a bound picker starts
        /// at the current date instead of DateTime.MinValue.
        /// </summary>
        DateTime birthday = DateTime.Now;
        public DateTime Birthday
        {
            get => birthday;
            set
            {
                birthday = value;
                RaisePropertyChanged(() => Birthday);
            }
        }
    }
}
