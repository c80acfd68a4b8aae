/*
 * Builds the notification settings list and tracks whether the operating system allows
 * notifications. InitializeAsync fills NotificationList in a fixed order of header rows, one
 * explanation row and toggle rows. Each toggle row holds a reference back to this view model so it
 * can set IsTapped and IsBusy. After the list is built, initialization queries the OS status
 * through INotificationService and records the screen view. BackPageAsync shows the account
 * setting tutorial when the screen was reached from a deferred deep link, and
 * OpenOsSettingAppCommand opens the OS settings and logs an analytics event.
 */
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Notification;
using System.Windows.Input;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using System.Collections.ObjectModel;

namespace ParentsApp.ViewModels;

public class AccountNotificationViewModel : ViewModelBase
{
    readonly string viewId = "16.1.13";
    readonly string viewName = "push_status";

    private bool isTapped;
    /// <summary>
    /// Created once on first access and reused, so the ChangeCanExecute calls inside the lambda
    /// reach the same instance the view binds to.
    /// </summary>
    private ICommand backPageCommand;

    private readonly string NewsNotificationMainLabel = "お子さま別のお知らせ";
    private readonly string NewsNotificationSubLabel = "お子さま別に最適な教育情報・キャンペーン・イベントを通知します。";
    private readonly string CommunityNotificationMainLabel = "みんなの掲示板";
    private readonly string CommunityNotificationSubLabel = "質問への返信や返信にハートが付くと通知します。";
    
    private readonly string LearningTitle = "学習状況";
    private readonly string LearningSubTitleNoAuth = "以下の講座をご受講中の方には、お子さまの学習取り組みを通知します。通知を受け取るにはマイページのアカウント情報より電話番号の登録とお子さま別の会員情報連携が必要です。";
    private readonly string LearningSubTitleAuth = "以下の講座をご受講中の方には、お子さまの学習取り組みを通知します。通知を受け取るにはお子さま別の会員情報連携が必要です。";
    private readonly string SLearningNotificationMainLabel = "小学講座 チャレンジタッチ 学習取り組み通知";
    private readonly string SLearningNotificationSubLabel = "チャレンジタッチでの今日の取り組みを通知します。";
    private readonly string SLearningNotificationLinkLabel = "小学講座の学習取り組み通知について";
    private readonly string CLearningNotificationMainLabel = "中学講座 学習取り組み通知";
    private readonly string CLearningNotificationSubLabel = "ハイブリッドスタイル・中高一貫スタイルで対象となる教材の取り組み状況を通知します。";
    private readonly string CLearningNotificationLinkLabel = "中学講座の学習取り組み通知について";
    
    private readonly string ConnectionTalkNotificationMainLabel = "つながるトーク";
    private readonly string ConnectionTalkNotificationSubLabel = "つながるトークに新着メッセージが届くと通知します。\n※進研ゼミ小学講座チャレンジタッチ受講の一部学年を対象としたサービスです。";
    private readonly string ConnectionTalkNotificationLinkLabel = "つながるトークについて";
    
    /// <summary>
    /// Analytics event name sent when the OS settings button is used.
    /// </summary>
    private const string tealiumEventNamePushOsAppButton = "event_push_osapp_button";
    
    private ObservableCollection<NotificationLayout> notificationList;
    /// <summary>
    /// Stays true until UpdateOsNotificationStatus replaces it with the platform service's answer.
    /// </summary>
    private bool isOsNotificationEnabled = true;
      
    /// <summary>
    /// Set only when navigationData is an AccountSettingViewModel. It is cleared after its tutorial
    /// has been shown once.
    /// </summary>
    private AccountSettingViewModel accountSettingViewModel;
    
    public AccountNotificationViewModel() { }

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public ObservableCollection<NotificationLayout> NotificationList
    {
        get => notificationList;
        set
        {
            notificationList = value;
            RaisePropertyChanged(() => NotificationList);
        }
    }

    /// <summary>
    /// IsTapped is set and ChangeCanExecute is raised before awaiting the back navigation, so a
    /// second tap during it finds the command disabled. Both are restored afterwards.
    /// </summary>
    public ICommand BackPageCommand => backPageCommand ??= new Command(
        async () =>
        {
            IsTapped = true;
            ((Command)BackPageCommand).ChangeCanExecute();
            await BackPageAsync();
            IsTapped = false;
            ((Command)BackPageCommand).ChangeCanExecute();
        },
        () => !IsTapped
    );

    public bool IsOsNotificationEnabled
    {
        get => isOsNotificationEnabled;
        set
        {
            isOsNotificationEnabled = value;
            RaisePropertyChanged(() => IsOsNotificationEnabled);
        }
    }

    /// <summary>
    /// The settings app is opened synchronously between setting and clearing isTapped.
    /// </summary>
    public ICommand OpenOsSettingAppCommand => new Command(
        () =>
        {
            isTapped = true;
            ((Command)OpenOsSettingAppCommand).ChangeCanExecute();
            OpenOsSettingApp();
            isTapped = false;
        },
        () => !isTapped
    );

    public override async Task InitializeAsync(object navigationData)
    {
        IsBusy = true;

        try
        {
            // The base initialization receives null rather than navigationData; navigationData is
            // only checked below for an AccountSettingViewModel.
            await base.InitializeAsync(null);
            
            if (navigationData is AccountSettingViewModel)
            {
                accountSettingViewModel = (AccountSettingViewModel)navigationData;
            }
            
            // A new collection is assigned on each initialization, replacing earlier rows. The
            // two-argument NotificationLayout constructor builds header ("0") and explanation
            // ("1") rows. The six-argument constructor builds toggle rows that read their initial
            // state from SettingsService.
            NotificationList = new();

            // お知らせの通知
            NotificationList.Add(new NotificationLayout("0", NewsNotificationMainLabel));
            NotificationList.Add(new NotificationLayout(
                NotificationEnum.NewsNotification,
                string.Empty,
                NewsNotificationSubLabel,
                string.Empty,
                false,
                this
            ));
            
            // 学習状況の通知
            NotificationList.Add(new NotificationLayout("0", LearningTitle));
            // The explanation text depends on whether an authenticated session exists.
            NotificationList.Add(new NotificationLayout("1", AppCacheService.IsNoAuth ? LearningSubTitleNoAuth : LearningSubTitleAuth));
            // Before this fixed date the elementary toggle is added without a border and the
            // junior high toggle is left out. From that date on, the elementary row gets a border
            // and the junior high toggle follows it.
            var paperLinkCanSpecifyDate = new DateTime(2024, 3, 7);
            NotificationList.Add(new NotificationLayout(
                NotificationEnum.SLearningNotification,
                SLearningNotificationMainLabel,
                SLearningNotificationSubLabel,
                SLearningNotificationLinkLabel,
                DateTime.Now >= paperLinkCanSpecifyDate,
                this
            ));
            if (DateTime.Now >= paperLinkCanSpecifyDate)
            {
                NotificationList.Add(new NotificationLayout(
                    NotificationEnum.CLearningNotification,
                    CLearningNotificationMainLabel,
                    CLearningNotificationSubLabel,
                    CLearningNotificationLinkLabel,
                    false,
                    this
                ));
            }
            
            // つながるトークの通知
            NotificationList.Add(new NotificationLayout("0", ConnectionTalkNotificationMainLabel));
            NotificationList.Add(new NotificationLayout(
                NotificationEnum.ConnectionTalkNotification,
                string.Empty,
                ConnectionTalkNotificationSubLabel,
                ConnectionTalkNotificationLinkLabel,
                false,
                this
            ));
            
            // みんなの掲示板の通知
            NotificationList.Add(new NotificationLayout("0", CommunityNotificationMainLabel));
            NotificationList.Add(new NotificationLayout(
                NotificationEnum.CommunityNotification,
                string.Empty,
                CommunityNotificationSubLabel,
                string.Empty,
                false,
                this
            ));
            
            // Reads the OS permission only after the list is built. An exception here or above
            // goes to HandleException, and IsBusy is cleared in finally either way.
            await UpdateOsNotificationStatus();

            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }
        catch (Exception e)
        {
            await HandleException(e, true);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private async Task BackPageAsync()
    {
        if (AppCacheService.IsFromDeferredDeepLink())
        {
            await (accountSettingViewModel?.ShowTutorialAsync() ?? Task.CompletedTask);
            accountSettingViewModel = null;
        }
        
        await NavigationService.NavigateToPreviousPage();
    }

    public async Task UpdateOsNotificationStatus()
    {
        // Replaces IsOsNotificationEnabled with the result of the platform notification service's
        // IsEnabled call.
        IsOsNotificationEnabled = await DependencyService.Get<INotificationService>().IsEnabled();
    }

    private void OpenOsSettingApp()
    {
        DependencyService.Get<INotificationService>().OpenOsSettingApp();
        
        // Logged after the settings app has been opened, with an empty UID value.
        TealiumSettings.TrackEvent(tealiumEventNamePushOsAppButton, new Dictionary<string, object>
        {
            { "UID", "" }
        });
    }
}
