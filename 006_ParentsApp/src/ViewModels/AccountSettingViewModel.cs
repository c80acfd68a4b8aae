using System.Collections.ObjectModel;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels;

/// <summary>
/// マイページ(アカウント)タブ。お子さま情報、情報設定、アカウント情報、アプリの設定の各メニューから
/// それぞれの画面を開く。初めてタブを開いたときはチュートリアルを表示する。
/// </summary>
public class AccountSettingViewModel : TappableViewModel
{
    #region メンバ
    private bool isLogin;
    private bool isInputDeliveryInfo;
    private bool isAddChildEnabled;
    private bool isShownBadgeChildEditButton;
    private bool isShownBadgeAccountDeliveryInfoButton;
    private bool isShownBadgeAccountInfoButton;
    private string profileName;
    private ObservableCollection<DeliveryInfoChildData> childData = new();
    #endregion

    #region コンストラクタ
    public AccountSettingViewModel()
    {
        Helper = new AccountSettingViewModelHelper();
    }
    #endregion

    #region プロパティ
    public AccountSettingViewModelHelper Helper { get; }

    /// <summary>サインイン画面を開く(画面側で設定)</summary>
    public Func<Task> OnLogin { get; set; }

    /// <summary>チュートリアル初期化(画面側で設定)</summary>
    public Func<Task> OnInitTutorial { get; set; }

    /// <summary>第N段階チュートリアルを開く(画面側で設定)</summary>
    public Func<int, Task> OnShowTutorialViewAsync { get; set; }

    /// <summary>ディープリンクのローディング表示を閉じる</summary>
    public Action CloseLoadingPopupAction { get; set; }

    /// <summary>ディープリンクでサブ画面を開いている間はチュートリアルを出さない</summary>
    public bool IsOpeningFromDeeplink { get; set; }

    /// <summary>遅延ディープリンクの処理中。チュートリアルはサブ画面から戻るときに出す</summary>
    public bool IsDeferredDeepLink { get; set; }

    /// <summary>次の初期化でチュートリアルを出す</summary>
    public bool IsTutorialRequired { get; set; }

    public bool IsLogin
    {
        get => isLogin;
        set
        {
            isLogin = value;
            RaisePropertyChanged(() => IsLogin);
        }
    }

    public string ProfileName
    {
        get => profileName;
        set
        {
            profileName = value;
            RaisePropertyChanged(() => ProfileName);
        }
    }

    /// <summary>登録済みのお子さま。ChildEditViewModel は TransferAccountSetting.Index でここから取り出す</summary>
    public ObservableCollection<DeliveryInfoChildData> ChildData
    {
        get => childData;
        set
        {
            childData = value;
            RaisePropertyChanged(() => ChildData);
        }
    }

    /// <summary>地域・興味関心が登録済みかどうか</summary>
    public bool IsInputDeliveryInfo
    {
        get => isInputDeliveryInfo;
        set
        {
            isInputDeliveryInfo = value;
            RaisePropertyChanged(() => IsInputDeliveryInfo);
        }
    }

    /// <summary>お子さまを追加できるかどうか(登録上限未満)</summary>
    public bool IsAddChildEnabled
    {
        get => isAddChildEnabled;
        set
        {
            isAddChildEnabled = value;
            RaisePropertyChanged(() => IsAddChildEnabled);
        }
    }

    public bool IsShownBadgeChildEditButton
    {
        get => isShownBadgeChildEditButton;
        set
        {
            isShownBadgeChildEditButton = value;
            RaisePropertyChanged(() => IsShownBadgeChildEditButton);
        }
    }

    public bool IsShownBadgeAccountDeliveryInfoButton
    {
        get => isShownBadgeAccountDeliveryInfoButton;
        set
        {
            isShownBadgeAccountDeliveryInfoButton = value;
            RaisePropertyChanged(() => IsShownBadgeAccountDeliveryInfoButton);
        }
    }

    public bool IsShownBadgeAccountInfoButton
    {
        get => isShownBadgeAccountInfoButton;
        set
        {
            isShownBadgeAccountInfoButton = value;
            RaisePropertyChanged(() => IsShownBadgeAccountInfoButton);
        }
    }
    #endregion

    #region コマンド
    public ICommand LoginCommand => CreateTapCommand(() => OnLogin?.Invoke() ?? Task.CompletedTask);

    public ICommand ChildEditCommand => new Command<DeliveryInfoChildData>(
        async (child) =>
        {
            IsTapped = true;
            SettingsService.IsShownBadgeChildEditButton = IsShownBadgeChildEditButton = false;
            await Helper.ChildEditAsync(new TransferAccountSetting { AccountSetting = this, Index = child.Index });
            IsTapped = false;
        },
        (child) => !IsTapped && child != null);

    public ICommand AddChildCommand => CreateTapCommand(() => Helper.AddChildAsync());

    public ICommand OpenDeliveryInfoCommand => CreateTapCommand(() =>
    {
        SettingsService.IsShownBadgeAccountDeliveryInfoButton = IsShownBadgeAccountDeliveryInfoButton = false;
        return Helper.OpenDeliveryInfoAsync(this);
    });

    public ICommand OpenAccountInfoCommand => CreateTapCommand(() =>
    {
        SettingsService.IsShownBadgeAccountInfoButton = IsShownBadgeAccountInfoButton = false;
        return Helper.OpenAccountInfoAsync(this);
    });

    public ICommand OpenEntryCampaignCodeCommand => CreateTapCommand(() => Helper.OpenEntryCampaignCodeAsync(this));

    public ICommand OpenNotificationCommand => CreateTapCommand(() => Helper.OpenNotificationAsync(this));

    public ICommand OpenPrintSettingCommand => CreateTapCommand(() => Helper.OpenPrintSettingAsync(this));

    public ICommand OpenOpinionsAndRequestsCommand => CreateTapCommand(() => Helper.OpenOpinionsAndRequestsAsync());

    public ICommand OpenTermCommand => CreateTapCommand(() => Helper.OpenTermAsync(this));

    public ICommand OpenLicenseCommand => CreateTapCommand(() => Helper.OpenLicenseAsync());

    public ICommand AccountDeletionCommand => CreateTapCommand(() => Helper.AccountDeletionAsync());
    #endregion

    #region メソッド
    /// <summary>
    /// 初期化処理。タブを開くたび、またサインインや会員登録の後に呼ばれ、表示内容を読み直す
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        IsBusy = true;
        try
        {
            await base.InitializeAsync(navigationData);

            IsLogin = !AppCacheService.IsNoAuth;
            IsShownBadgeChildEditButton = SettingsService.IsShownBadgeChildEditButton;
            IsShownBadgeAccountDeliveryInfoButton = SettingsService.IsShownBadgeAccountDeliveryInfoButton;
            IsShownBadgeAccountInfoButton = SettingsService.IsShownBadgeAccountInfoButton;

            await SetDeliveryInfoAsync();
        }
        catch (Exception e)
        {
            await HandleException(e, true);
        }
        finally
        {
            IsBusy = false;
        }

        // ディープリンクや遅延ディープリンクで開いたときは、ここではチュートリアルを出さない
        if (!IsOpeningFromDeeplink && !IsDeferredDeepLink
            && (IsTutorialRequired || SettingsService.IsBeforeTappingMyPageIcon == Const.IS_SHOWN_MYPAGE_TUTORIAL_NO))
        {
            await ShowTutorialAsync();
        }
    }

    /// <summary>
    /// お子さま情報と情報設定の表示を家族鍵情報から作り直す
    /// </summary>
    public async Task SetDeliveryInfoAsync()
    {
        var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
        var children = familyKeyInfo?.Children ?? new();

        ChildData = new ObservableCollection<DeliveryInfoChildData>(children.Select((child, index) =>
            new DeliveryInfoChildData(child, index)
            {
                ParentSerial = familyKeyInfo.ParentSerial,
                SchoolYear = (Models.Types.SchoolYearType.Find(child.SchoolYear) ?? Models.Types.SchoolYearType.NotSelect).Name,
                StyleCode = (Models.Types.StyleType.Find(child.StyleCode) ?? Models.Types.StyleType.NotSelected).Name
            }));
        IsAddChildEnabled = children.Count < Const.MAX_CHILDREN_REGISTRATION_NUMBER;
        ProfileName = familyKeyInfo?.ProfileName;
        IsInputDeliveryInfo = Helper.IsInputDeliveryInfo(familyKeyInfo?.Interests, familyKeyInfo?.PrefCode);
    }

    /// <summary>
    /// チュートリアル表示。表示したらマイページアイコンをタップ済みにする
    /// </summary>
    public async Task ShowTutorialAsync()
    {
        IsDeferredDeepLink = false;
        IsTutorialRequired = false;
        SettingsService.IsBeforeTappingMyPageIcon = Const.IS_SHOWN_MYPAGE_TUTORIAL_YES;

        // ディープリンクのローディング表示が残っていれば、先に閉じる
        CloseLoadingPopupAction?.Invoke();
        CloseLoadingPopupAction = null;

        await (OnInitTutorial?.Invoke() ?? Task.CompletedTask);
        // The deferred deep link query is cleared only after the tutorial has been initialized.
        AppCacheService.DeferredDeepLinkUriQuery = null;
    }

    /// <summary>
    /// IsTapped の間は受け付けないタップ用コマンドを作る
    /// </summary>
    private Command CreateTapCommand(Func<Task> action)
    {
        return new Command(
            async () =>
            {
                IsTapped = true;
                await action();
                IsTapped = false;
            },
            () => !IsTapped);
    }
    #endregion
}
