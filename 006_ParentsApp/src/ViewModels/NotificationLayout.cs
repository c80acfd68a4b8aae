/*
 * Represents one row of the notification settings list: either a header or explanation row built
 * from a label, or a toggle row bound to one notification type. Toggle rows load their switch
 * state from SettingsService when constructed. Changing IsEnable writes the state back on a
 * background task, asks the helper to update notification settings and logs an analytics event.
 * Meanwhile the owning AccountNotificationViewModel's IsTapped and IsBusy are set. OpenLinkCommand
 * opens a help page in the external browser for the learning and talk toggles.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;

public class NotificationLayout : ViewModelBase
{
    // TealiumのイベントName
    readonly string eventNameChangeCommunityNotification = "event_push_bbs_button";
    readonly string eventNameChangeSLearningNotification = "event_push_sho_gakushu_button";
    readonly string eventNameChangeCLearningNotification = "event_push_chu_gakushu_button";
    readonly string eventNameChangeConnectionTalkNotification = "event_push_talk_button";

    readonly string linkSLearning = "https://faq.example/faq/show/78074?&site_domain=help";
    readonly string linkCLearning = "https://faq.example/faq/show/78075?&site_domain=help";
    readonly string linkConnectionTalk = "https://faq.example/faq/show/79195?&site_domain=help";

    /// <summary>
    /// LayoutState values. The label constructor stores the value it is given; the toggle
    /// constructor always uses TOGGLE_LAYOUT.
    /// </summary>
    public const string HEADER_LAYOUT = "0";
    public const string EXPLAIN_LAYOUT = "1";
    public const string TOGGLE_LAYOUT = "2";

    /// <summary>
    /// Backing value for IsEnable. The toggle constructor writes it directly, so loading the
    /// initial state does not trigger a settings save.
    /// </summary>
    private bool isEnable = false;

    /// <summary>
    /// Both fields are assigned only by the toggle constructor; header and explanation rows leave
    /// them null.
    /// </summary>
    private AccountNotificationViewModel viewModel;
    private AccountNotificationViewModelHelper helper;
    
    public NotificationLayout(
        NotificationEnum notificationEnum,
        string mainLabel,
        string subLabel,
        string linkLabel,
        bool isVisibleBorder,
        AccountNotificationViewModel viewModel
    )
    {
        LayoutState = TOGGLE_LAYOUT;
        ID = notificationEnum;
        MainLabel = mainLabel;
        SubLabel = subLabel;
        LinkLabel = linkLabel;
        IsVisibleBorder = isVisibleBorder;
        this.viewModel = viewModel;

        // NotificationEnum.None, or any value not listed, leaves isEnable false.
        switch (ID)
        {
            case NotificationEnum.NewsNotification:
                isEnable = SettingsService.IsNotificationEnabled;
                break;
            case NotificationEnum.CommunityNotification:
                isEnable = SettingsService.IsCommunityNotificationEnabled;
                break;
            case NotificationEnum.SLearningNotification:
                isEnable = SettingsService.IsSLearningNotificationEnabled;
                break;
            case NotificationEnum.CLearningNotification:
                isEnable = SettingsService.IsCLearningNotificationEnabled;
                break;
            case NotificationEnum.ConnectionTalkNotification:
                isEnable = SettingsService.IsConnectionTalkNotificationEnabled;
                break;
        }

        helper = new AccountNotificationViewModelHelper();
    }

    public NotificationLayout(
        string layoutState,
        string label
    )
    {
        LayoutState = layoutState;
        ID = NotificationEnum.None;
        MainLabel = label;
        // Explanation rows get a border; header rows do not.
        IsVisibleBorder = LayoutState == EXPLAIN_LAYOUT;
    }

    public NotificationEnum ID { get; set; }

    public string MainLabel { get; set; }

    public string SubLabel { get; set; }

    public string LinkLabel { get; set; }

    public bool IsVisibleBorder { get; set; }

    public bool IsEnable
    {
        get => isEnable;
        set
        {
            // Assigning the current value does nothing. A change sets the owner's IsTapped,
            // updates the field and notifies the view at once, then runs the save on a thread-pool
            // task. IsTapped is cleared once the save, including its one-second pause, completes.
            if (IsEnable != value)
            {
                viewModel.IsTapped = true;
                isEnable = value;
                RaisePropertyChanged(() => IsEnable);
                Task.Run(async () =>
                {
                    await UpdateNotificationSettings();
                    viewModel.IsTapped = false;
                });
            }
        }

    }

    public string LayoutState { get; set; }
    
    /// <summary>
    /// Its can-execute check reads the owner's IsTapped, the same flag the IsEnable setter raises
    /// during a save.
    /// </summary>
    public ICommand OpenLinkCommand => new Command(
        async () =>
        {
            viewModel.IsTapped = true;
            await OpenOsBrowserAsync();
            
            ((Command)OpenLinkCommand).ChangeCanExecute();
            viewModel.IsTapped = false;
        },
        () => !viewModel.IsTapped
    );

    /// <summary>
    /// Copies IsEnable into the SettingsService property for this row's ID and picks the matching
    /// event name, then has the helper apply the settings and log the toggle. The one-second delay
    /// keeps IsBusy set after the save. Exceptions are recorded with Crashlytics and not rethrown;
    /// IsBusy is cleared in finally.
    /// </summary>
    private async Task UpdateNotificationSettings()
    {
        try
        {
            viewModel.IsBusy = true;

            // An ID outside the switch leaves eventName empty, but the helper is still called.
            string eventName = "";
            switch (ID)
            {
                case NotificationEnum.NewsNotification:
                    SettingsService.IsNotificationEnabled = IsEnable;
                    eventName = "event_push_button1";
                    break;
                case NotificationEnum.CommunityNotification:
                    SettingsService.IsCommunityNotificationEnabled = IsEnable;
                    eventName = eventNameChangeCommunityNotification;
                    break;
                case NotificationEnum.SLearningNotification:
                    SettingsService.IsSLearningNotificationEnabled = IsEnable;
                    eventName = eventNameChangeSLearningNotification;
                    break;
                case NotificationEnum.CLearningNotification:
                    SettingsService.IsCLearningNotificationEnabled = IsEnable;
                    eventName = eventNameChangeCLearningNotification;
                    break;
                case NotificationEnum.ConnectionTalkNotification:
                    SettingsService.IsConnectionTalkNotificationEnabled = IsEnable;
                    eventName = eventNameChangeConnectionTalkNotification;
                    break;
            }

            helper.UpdateNotificationEnableSettings();

            helper.MeasureEventUpdateToggle(eventName, IsEnable);

            await Task.Delay(1000);
        }
        catch (Exception e)
        {
            DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
        }
        finally
        {
            viewModel.IsBusy = false;
        }
    }

    /// <summary>
    /// News and community rows, and any other ID, return without opening anything. The three
    /// remaining toggle types map to their help page and open it in the external browser with the
    /// title shown.
    /// </summary>
    private async Task OpenOsBrowserAsync()
    {
        var url = string.Empty;
        switch (ID)
        {
            case (NotificationEnum.NewsNotification or NotificationEnum.CommunityNotification):
                return;
            case (NotificationEnum.SLearningNotification):
                url = linkSLearning;
                break;
            case (NotificationEnum.CLearningNotification):
                url = linkCLearning;
                break;
            case (NotificationEnum.ConnectionTalkNotification):
                url = linkConnectionTalk;
                break;
            default:
                return;
        }

        await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions()
        {
            LaunchMode = BrowserLaunchMode.External,
            TitleMode = BrowserTitleMode.Show,
        });
    }
}
