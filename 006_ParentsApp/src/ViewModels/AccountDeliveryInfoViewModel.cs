/*
 * Drives the delivery-info settings screen, where the user edits a postal address and a set of
 * interest flags and then saves them. InitializeAsync loads the family key info (from local
 * settings in no-auth mode, otherwise from AccountUtil), resolves the saved address code to an
 * address, and builds the two-column interest grid. Typing a full zip code triggers an address
 * lookup and an action-sheet picker, which records the chosen address code, prefecture code and
 * zip. Saving either writes everything to SettingsService (no-auth) or calls the update API and
 * then refreshes the cached family key info. Both save paths report to Tealium and navigate back.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Extensions;
using ParentsApp.Models;
using ParentsApp.Models.Address;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Address;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Children = ParentsApp.Models.DeliveryInfo.Children;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// Shared state flows through the Info model and the private address fields. Both save paths
    /// read what InitializeAsync, the zip picker and SelectInterest left behind, so InitializeAsync
    /// must run before any command.
    /// </summary>
    public class AccountDeliveryInfoViewModel : ViewModelBase
    {
        #region service
        private readonly IDeliveryInfoService deliveryInfoService;
        private readonly IAddressService addressService;
        private readonly IFamilyKeyService familyKeyService;
        #endregion

        #region 変数定義
        /// <summary>
        /// Text bound to the view; it is set from the saved address at start-up or from the picker
        /// choice.
        /// </summary>
        private string address;
        private bool isBusyAddress;
        /// <summary>
        /// Prefecture code of the chosen address; in no-auth saves it falls back to
        /// PrefectureType.NotSelect when still null.
        /// </summary>
        private string prefcd;
        /// <summary>
        /// viewId and viewName are reported to Tealium and the ICalmerexService at the end of
        /// InitializeAsync.
        /// </summary>
        private readonly string viewId = "16.1.1";
        private readonly string viewName = "setting_info";

        /// <summary>
        /// Event name used by SendTealiumEvent after each successful save.
        /// </summary>
        private readonly string eventName = "event_setting_info";
        /// <summary>
        /// Address code sent on save; it starts empty and is set by InitializeAsync or ShowAddress,
        /// then passed through CheckAddressCode.
        /// </summary>
        private string addressCode = string.Empty;
        private InterestType[] interestTypes;
        private ObservableCollection<DeliveryInfoInterestFrame> interestData;
        private ValidatableObject<string> zipCode;
        private FamilyKeyInfoResponseDataModel info;
        /// <summary>
        /// Results of the latest zip lookup; ShowAddress searches it to map the picked text back to
        /// a model.
        /// </summary>
        private IEnumerable<AddressModel> addressModel;
        /// <summary>
        /// The address resolved from the stored code at start-up; its zip is the Tealium fallback
        /// when no new zip was picked.
        /// </summary>
        private AddressModel currentAddressModel;
        private bool isTapped;
        private bool isValid;
        /// <summary>
        /// Copy of AppCacheService.IsNoAuth taken in InitializeAsync; it selects the no-auth
        /// service calls and the local-settings save path.
        /// </summary>
        private bool isNoAuthLocal;
        /// <summary>
        /// Set to true after a successful save; the authenticated save path skips its update while
        /// it is true, so a second tap on the same screen sends nothing.
        /// </summary>
        private bool csrf;
        /// <summary>
        /// Only set when navigation came from the account setting screen; BackPageAsync uses it to
        /// show the tutorial.
        /// </summary>
        private AccountSettingViewModel accountSettingViewModel;
        /// <summary>
        /// Zip of the address picked in this session, preferred over currentAddressModel's zip when
        /// reporting to Tealium.
        /// </summary>
        private string confirmedZipCode;
        #endregion

        public AccountDeliveryInfoViewModel(
           ISettingsService settingsService,
           IDeliveryInfoService deliveryInfoService,
           IFamilyKeyService familyKeyService,
           IAddressService addressService)
        {
            this.deliveryInfoService = deliveryInfoService;
            this.addressService = addressService;
            this.familyKeyService = familyKeyService;
            // Busy stays true from construction until InitializeAsync finishes, so the page shows
            // loading before data exists.
            IsBusy = true;
            // The validatable object has to exist before AddValidations adds a rule to its
            // Validations collection.
            zipCode = new ValidatableObject<string>();
            csrf = false;
            AddValidations();
        }

        #region プロパティ

        public FamilyKeyInfoResponseDataModel Info
        {
            get
            {
                return info;
            }

            set
            {
                info = value;
                RaisePropertyChanged(() => Info);
            }
        }

        public ObservableCollection<DeliveryInfoInterestFrame> InterestData
        {
            get
            {
                return interestData;
            }

            set
            {
                interestData = value;
                RaisePropertyChanged(() => InterestData);
            }
        }

        public ValidatableObject<string> ZipCode
        {
            get
            {
                return zipCode;
            }

            set
            {
                // ZipCode and Address raise PropertyChanged only when the value changes; the other
                // properties raise it on every set.
                if (zipCode != value)
                {
                    zipCode = value;
                    RaisePropertyChanged(() => ZipCode);
                }
            }
        }

        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                if (address != value)
                {
                    address = value;
                    RaisePropertyChanged(() => Address);
                }
            }
        }

        public bool IsBusyAddress
        {
            get
            {
                return isBusyAddress;
            }

            set
            {
                isBusyAddress = value;
                RaisePropertyChanged(() => IsBusyAddress);
            }
        }

        public bool IsTapped
        {
            get { return isTapped; }
            set { isTapped = value; RaisePropertyChanged(() => IsTapped); }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; RaisePropertyChanged(() => IsValid); }
        }
        #endregion

        #region コマンド
        /// <summary>
        /// An empty zip counts as valid. The address lookup runs only when the value also has
        /// exactly Const.ZIPCODE_ENTRY_MAX_LENGTH characters, so partial input never hits the
        /// service.
        /// </summary>
        public ICommand ValidateZipCodeCommand =>
            new Command(async () =>
            {
                IsValid = ValidateZipCode();
                if (IsValid)
                {
                    if (zipCode.Value?.Length == Const.ZIPCODE_ENTRY_MAX_LENGTH)
                    {
                        await GetAddressesAsync();
                    }
                }
            });

        /// <summary>
        /// IsTapped is raised before the save starts and cleared after it; the can-execute
        /// predicate returns false while it is set.
        /// </summary>
        public ICommand RegisterDeliveryInfoTapCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                await RegisterDeliveryInfoAsync();
                ((Command)RegisterDeliveryInfoTapCommand).ChangeCanExecute();
                IsTapped = false;
            }, () => !IsTapped);

        /// <summary>
        /// Each interest frame tap toggles that interest in Info.Interests through SelectInterest.
        /// </summary>
        public ICommand SelectInterestTapCommand =>
            new Command<DeliveryInfoInterestFrame>(async (frame) =>
            {
                await SelectInterest(frame);
            });
        #endregion

        #region メソッド

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        /// <param name="navigationData"> 遷移元情報 </param>
        /// <returns></returns>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Any exception from loading is passed to HandleException, and IsBusy is cleared
                // after the catch in every case.
                IsBusy = true;
                await base.InitializeAsync(navigationData);
                if (navigationData is AccountSettingViewModel)
                {
                    accountSettingViewModel = (AccountSettingViewModel)navigationData;
                }

                // interestTypes must be filled before CreateInterestFrames runs at the end of this
                // method.
                interestTypes = ParentsApp.Models.Types.InterestType.GetValues();
                isNoAuthLocal = AppCacheService.IsNoAuth;
                if (isNoAuthLocal)
                {
                    GetNoAuthDataFromSettingService();
                }
                else
                {
                    // If fetching fresh family key info throws, the cached copy from
                    // PopFamilyKeyInfoAsync is used instead.
                    try
                    {
                        Info = await AccountUtil.GetFamilyKeyInfoAsync();
                    }
                    catch
                    {
                        Info = await AccountUtil.PopFamilyKeyInfoAsync();
                    }
                }
                // Null Children and Interests lists are replaced with empty ones, so later
                // Add/Select calls on them have a list to work on.
                if (Info != null && !string.IsNullOrEmpty(Info.ParentSerial))
                {
                    if (Info.Children?.Count != null)
                    {
                        Info.Children.ToObservableCollection();
                    }
                    else
                    {
                        Info.Children = new List<ChildKeyInfoModel>();
                    }
                    if (Info.Interests?.Count != null)
                    {
                        Info.Interests.ToObservableCollection();
                    }
                    else
                    {
                        Info.Interests = new List<InterestTypeModel>();
                    }

                    // An empty code and the code "0000000000" are both treated as no address and
                    // leave Address empty. Otherwise the first model returned for the code becomes
                    // the current address.
                    if (!string.IsNullOrEmpty(Info.AddressCode) && Info.AddressCode != "0000000000")
                    {
                        var addressModels = await GetAddressModelAsync();
                        if (addressModels.Count() > 0)
                        {
                            currentAddressModel = addressModels.ElementAt(0);
                            addressCode = currentAddressModel?.AddressCode;
                            prefcd = currentAddressModel?.PrefCode;
                            Address = currentAddressModel.Address;
                            prefcd = currentAddressModel?.PrefCode;
                        }
                        else
                        {
                            Address = string.Empty;
                        }
                    }
                    else
                    {
                        Address = string.Empty;
                    }
                }

                // Frames are built after Info is loaded, because each frame's IsSelect comes from
                // Info.Interests.
                InterestData = CreateInterestFrames();

                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception e)
            {
                await HandleException(e, true);
            }
            IsBusy = false;
        }

        /// <summary>
        /// After a deferred deep link, the account setting screen's tutorial is shown once and the
        /// reference is dropped so it cannot be shown again. Navigation back then happens in every
        /// case.
        /// </summary>
        public async Task BackPageAsync()
        {
            if (AppCacheService.IsFromDeferredDeepLink())
            {
                await (accountSettingViewModel?.ShowTutorialAsync() ?? Task.CompletedTask);
                accountSettingViewModel = null;
            }
            await NavigationService.NavigateToPreviousPage();
        }

        private async Task<IEnumerable<AddressModel>> GetAddressModelAsync()
        {
            // The no-auth endpoint is called without a session id; the authenticated one passes
            // Session.Id.
            if (isNoAuthLocal)
            {
                return await addressService.GetAddressInfoNoAuthAsync(new AddressRequestModel
                {
                    AddressCode = Info.AddressCode
                });
            }
            else
            {
                //最終配信先住所情報取得
                return await addressService.GetAddressInfoAsync(new AddressRequestModel
                {
                    AddressCode = Info.AddressCode
                }, Session.Id);
            }
        }

        /// <summary>
        /// Rebuilds Info entirely from values kept in SettingsService and AccountUtil, for users
        /// without an authenticated session.
        /// </summary>
        private void GetNoAuthDataFromSettingService()
        {
            Info = new FamilyKeyInfoResponseDataModel();
            Info.ParentSerial = SettingsService.NoAuthParentSerial;
            Info.Children = AccountUtil.GetNoAuthChildren();
            Info.Interests = AccountUtil.GetNoAuthInterests();
            Info.AddressCode = SettingsService.NoAuthAddressCode;
        }

        /// <summary>
        /// 住所情報取得
        /// </summary>
        /// <returns></returns>
        private async Task GetAddressesAsync()
        {
            // The rule is checked again here, so an empty or invalid zip performs no lookup.
            if (zipCode.Validate() && !string.IsNullOrEmpty(ZipCode.Value))
            {
                IsBusyAddress = true;
                try
                {
                    if (isNoAuthLocal)
                    {
                        addressModel = await addressService.GetAddressInfoNoAuthAsync(new AddressRequestModel
                        {
                            ZipCode = zipCode.Value
                        });
                    }
                    else
                    {
                        addressModel = await addressService.GetAddressInfoAsync(new AddressRequestModel
                        {
                            ZipCode = zipCode.Value
                        }, Session.Id);
                    }
                    // An empty result returns without showing a picker. Any exception from the
                    // lookup is discarded, and finally always clears the address spinner.
                    if (addressModel.Count() == 0) return;
                    var addresses = addressModel.Select(x => x.Address).ToArray();
                    await ShowAddress(addresses);
                }
                catch (Exception) { }
                finally
                {
                    IsBusyAddress = false;
                }
            }
        }

        /// <summary>
        /// 住所情報ピッカー表示
        /// </summary>
        /// <param name="addresses"> 住所一覧 </param>
        /// <returns></returns>
        private async Task ShowAddress(string[] addresses)
        {
            // A null, empty or Const.CANCEL result leaves the previous address and codes
            // untouched.
            var result = await AppEssentialService.DisplayActionSheet(addresses);
            if (!string.IsNullOrEmpty(result) && result != Const.CANCEL)
            {
                Address = result;
                // The model is found by its display text; if two results share the same text, the
                // first one wins. Its code, prefecture and zip feed the save and the Tealium
                // event.
                var model = addressModel.Where(x => x.Address == result).FirstOrDefault();
                addressCode = model.AddressCode;
                prefcd = model.PrefCode;
                confirmedZipCode = model.ZipCode;
            }
        }

        /// <summary>
        /// 関心事項の選択フレーム一覧を作る
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<DeliveryInfoInterestFrame> CreateInterestFrames()
        {
            // Lays the interests out in two columns: the first length/2 items go to column 0 and
            // the rest to column 1. For example, 7 types give row = 3: items 0–2 land in column 0
            // rows 0–2, and items 3–6 in column 1 rows 0–3. With an odd count, column 1 gets the
            // extra row.
            ObservableCollection<DeliveryInfoInterestFrame> frames = new ObservableCollection<DeliveryInfoInterestFrame>();

            int length = interestTypes.Length;
            int row = length / 2;
            int main = 0;
            int sub = 0;
            for (int i = 0; i < length; i++)
            {
                main = i;
                if (main < row)
                {
                    frames.Add(
                        new DeliveryInfoInterestFrame()
                        {
                            Row = main,
                            Column = 0,
                            IsSelect = ConfirmInterestTypes(interestTypes[i]),
                            Title = interestTypes[i].Name,
                            Interest = interestTypes[i]
                        }
                     );
                }
                else
                {
                    sub = i - row;
                    frames.Add(
                        new DeliveryInfoInterestFrame()
                        {
                            Row = sub,
                            Column = 1,
                            IsSelect = ConfirmInterestTypes(interestTypes[i]),
                            Title = interestTypes[i].Name,
                            Interest = interestTypes[i]
                        }
                    );
                }
            }

            return frames;
        }

        /// <summary>
        /// 関心事項の中に指定された InterestType を含むかどうか
        /// </summary>
        /// <param name="interestType"></param>
        /// <returns></returns>
        private bool ConfirmInterestTypes(InterestType interestType)
        {
            // A null or empty Interests list yields false; otherwise the type is selected when any
            // stored entry has its code.
            return Info.Interests?.Count > 0
                    ? Info.Interests.Any(x => x.InterestTypeCode == interestType.Value)
                    : false;
        }
        /// <summary>
        /// 配信先情報変更
        /// </summary>
        /// <returns></returns>
        private async Task RegisterDeliveryInfoAsync()
        {
            // The no-auth path saves locally and returns before validation or the busy flag. Only
            // the authenticated path validates and calls the API.
            if (Info == null)
            {
                return;
            }

            if (isNoAuthLocal)
            {
                await SetNoAuthDataToSettingService();
                NotificationUtil.UpdateNotificationHubsOnMainthread(null);
                return;
            }
            IsBusy = true;
            IsValid = Validate();
            if (IsValid && !csrf)
            {
                List<Models.DeliveryInfo.Children> resultChildren = new List<Models.DeliveryInfo.Children>();
                try
                {
                    // Each child gets its list index as a default AppSerial. The loop below
                    // overwrites it with the AppSerial from the cached family key data for the
                    // same ChildSerial.
                    List<DeliveryInfoChildRequestModel> childrenData = Info.Children?.Select((v, i) => new DeliveryInfoChildRequestModel()
                    {
                        AppSerial = i.ToString(),
                        ChildSerial = v.ChildSerial,
                        NickName = v.NickName,
                        SchoolYearType = v.SchoolYear,
                        StyleType = v.StyleCode
                    }).ToList();

                    var familyKeyData = await AccountUtil.PopFamilyKeyInfoAsync();

                    foreach (var child in childrenData)
                    {
                        for (int i = 0; i < familyKeyData.Children.Count; i++)
                        {
                            if (child.ChildSerial == familyKeyData.Children[i].ChildSerial)
                            {
                                child.AppSerial = familyKeyData.Children[i].AppSerial;
                            }
                        }
                    }

                    // With more than one interest, NotSelect entries are dropped; a single entry
                    // is sent as-is. For example, [NotSelect, A] sends [A], while [NotSelect]
                    // alone sends [NotSelect].
                    DeliveryInfoUpdateRequestModel request = new DeliveryInfoUpdateRequestModel()
                    {
                        Category = 1,
                        ParentSerial = Info.ParentSerial,
                        AddressCode = CheckAddressCode(addressCode),
                        Interest = Info.Interests.Count > 1
                                     ? Info.Interests
                                         .Where(w => w.InterestTypeCode != InterestType.NotSelect.Value)
                                         .Select(x => new InterestTypeModel() { InterestTypeCode = x.InterestTypeCode }).ToList()
                                     : Info.Interests.Select(x => new InterestTypeModel() { InterestTypeCode = x.InterestTypeCode }).ToList(),
                        Children = childrenData
                    };
                    var response = await deliveryInfoService.UpdateDeliveryInfoAsync(request, Session.Id);
                    // A null response is turned into an exception so it reaches the general error
                    // branch below.
                    if (response == null)
                    {
                        throw new Exception(Const.UPDATE_ERROR_MESSAGE);
                    }

                    resultChildren = response.Children;
                }
                catch (Exception e)
                {
                    // This error code gets its own alert with REGISTER_OVERFLOW_MESSAGE; any other
                    // failure goes to HandleException. In both cases IsBusy is cleared and the
                    // method returns here.
                    if (e is ServiceWebApiException && ((ServiceWebApiException)e).ErrorCode == "W_CM0001_0001")
                    {
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.REGISTER_OVERFLOW_MESSAGE, "OK");
                    }
                    else
                    {
                        await HandleException(e, true);
                    }
                    IsBusy = false;
                    return;
                }

                // The update has succeeded by this point. The family key info is refreshed and
                // each child takes the AppSerial the server returned for its Serial.
                FamilyKeyInfoResponseDataModel info = new FamilyKeyInfoResponseDataModel();
                try
                {
                    try
                    {
                        info = await AccountUtil.GetFamilyKeyInfoAsync();

                        foreach (var child in info.Children)
                        {
                            for (int i = 0; i < resultChildren.Count; i++)
                            {
                                if (child.ChildSerial == resultChildren[i].Serial)
                                {
                                    child.AppSerial = resultChildren[i].AppSerial;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // If the refresh throws, the cached copy is used and the user is told to
                        // wait, but the save still completes below.
                        info = await AccountUtil.PopFamilyKeyInfoAsync();

                        DialogMessage message = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, "OK");
                    }

                    // The refreshed info is pushed to the family key service before notifications
                    // and tracking use it. csrf is then set, which blocks repeat updates on this
                    // screen.
                    await familyKeyService.PushFamilyKeyInfoAsync(info);
                    NotificationUtil.UpdateNotificationHubsOnMainthread(info);
                    SendTealiumEvent(info.Interests);
                    csrf = true;
                    DependencyService.Get<IMessageService>().ShowToast(Const.DELIVERYINFO_UPDATE_SUCCESS_MESSAGE, true);
                    await BackPageAsync();
                }
                catch (Exception e)
                {
                    if (e is ServiceWebApiException && ((ServiceWebApiException)e).ErrorCode == "W_CM0001_0001")
                    {
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.REGISTER_OVERFLOW_MESSAGE, "OK");
                    }
                    else
                    {
                        await HandleException(e, true);
                    }
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// 関心事項と郵便番号をTealiumに上げる
        /// </summary>
        /// <param name="interestModels"></param>
        private void SendTealiumEvent(List<InterestTypeModel> interestModels)
        {
            // Zip priority: the zip picked in this session, then the current address's zip, then
            // "0000000" when both are empty.
            string zipcd = string.IsNullOrEmpty(confirmedZipCode) ? currentAddressModel?.ZipCode : confirmedZipCode;
            if (string.IsNullOrEmpty(zipcd))
            {
                zipcd = "0000000";
            }
            // Codes are joined with underscores; for example, codes "1" and "3" give "1_3".
            // Failures while tracking are ignored so they cannot affect the save.
            string[] interest = interestModels.Select(x => x.InterestTypeCode).ToArray();
            try
            {
                // Tealium用データ作成
                Dictionary<string, object> TealiumData = new Dictionary<string, object>()
                {
                    { "interests", string.Join("_",interest) },
                    { "zip", zipcd},
                };
                TealiumSettings.TrackEvent(eventName, TealiumData);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// データをセッティングサービスにセット
        /// </summary>
        /// <returns></returns>
        private async Task SetNoAuthDataToSettingService()
        {
            // Children are stored as JSON, and the address code is normalized by CheckAddressCode
            // before it is stored.
            SettingsService.NoAuthChildren = Newtonsoft.Json.JsonConvert.SerializeObject(Info.Children);
            SettingsService.NoAuthAddressCode = CheckAddressCode(addressCode);
            SettingsService.NoAuthPrefCode = prefcd ?? ParentsApp.Models.Types.PrefectureType.NotSelect.Value;
            List<InterestTypeModel> interestModels = info.Interests;
            // An empty interest list is stored as a single NotSelect entry. With more than one
            // entry, only the first NotSelect entry is removed; the break is needed because
            // removing from the list while the foreach is still enumerating it would throw.
            if (interestModels.Count == 0)
            {
                interestModels.Add(new InterestTypeModel() { InterestTypeCode = InterestType.NotSelect.Value });
            }
            else if (interestModels.Count != 1 && interestModels.Count > 1)
            {
                foreach (var item in info.Interests)
                {
                    if (item.InterestTypeCode == InterestType.NotSelect.Value)
                    {
                        interestModels.Remove(item);
                        break;
                    }
                }
            }
            // The list is serialized after the changes above, and the same list is sent to
            // Tealium.
            SettingsService.NoAuthInterestCodeList = Newtonsoft.Json.JsonConvert.SerializeObject(interestModels);
            SendTealiumEvent(interestModels);
            csrf = true;
            DependencyService.Get<IMessageService>().ShowToast(Const.DELIVERYINFO_UPDATE_SUCCESS_MESSAGE, true);
            await BackPageAsync();
        }
        /// <summary>
        /// Maps "0000000000" to an empty string and returns every other code, including null,
        /// unchanged.
        /// </summary>
        private string CheckAddressCode(string code)
        {
            return code == "0000000000" ? string.Empty : code;
        }

        private async Task SelectInterest(DeliveryInfoInterestFrame frame)
        {
            try
            {
                // Toggles the tapped interest: an existing entry with that code is removed,
                // otherwise a new entry is added. Exceptions, such as a null list, go to
                // HandleException.
                var interest = Info.Interests?.Where(item => item.InterestTypeCode == frame.Interest.Value).FirstOrDefault();
                if (interest != null)
                {
                    Info.Interests.Remove(interest);
                    return;
                }
                Info.Interests.Add(new InterestTypeModel() { InterestTypeCode = frame.Interest.Value });
            }
            catch (Exception e)
            {
                await HandleException(e, true);
            }
        }

        /// <summary>
        /// 入力値のバリデートを行う
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            // Currently the only check is the zip code rule.
            return ValidateZipCode();
        }

        private bool ValidateZipCode()
        {
            // An empty zip passes without running the rules; a non-empty one must satisfy every
            // registered rule.
            return string.IsNullOrEmpty(zipCode.Value) || zipCode.Validate();
        }
        /// <summary>
        /// バリデートの定義を追加する
        /// </summary>
        private void AddValidations()
        {
            // Registers the zip format rule; its message is what the view shows when Validate
            // fails.
            zipCode.Validations.Add(new ZipEntryRule<string> { ValidationMessage = Const.ZIPCODE_VALIDATION_FORMAT_ERROR });
        }
        #endregion
    }
}
