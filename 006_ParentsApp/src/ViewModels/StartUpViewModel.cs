/*
 * Start-up screen with a timed tutorial carousel, push-permission prompts, and two routes out: a
 * child survey that needs no sign-in, and sign-in. InitializeAsync either shows the OS push dialog
 * once per launch or turns on the in-app push guidance, then starts the carousel timer. The timer
 * waits until CancellationTokenSource is null, installs a new one, and waits 4500 ms the first
 * time and 4000 ms after that. It then advances CurrentPosition. Setting CurrentPosition cancels
 * and nulls the token source and starts the next wait, so each slide change schedules the next.
 * Leaving by either route cancels the pending wait.
 */
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Services.DeviceInfo;
using ParentsApp.Services.GuardianSeqNumber;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Notification;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels;

public class StartUpViewModel : ViewModelBase
{
    /// <summary>
    /// Used only to send the two analytics events when the user leaves by the survey or sign-in
    /// route.
    /// </summary>
    private readonly StartUpViewModelHelper helper;
    private readonly IGuardianSeqNumberService guardianSeqNumberService;

    private bool isTapped;
    /// <summary>
    /// The commands are created once and cached, so ChangeCanExecute reaches the same instance the
    /// view is bound to.
    /// </summary>
    private Command navigateToChildEnqueteViewCommand;
    private Command navigateToSignInViewCommand;
    private Command pushPermissionFacilitationCommand;
    private bool isPushBackGround;
    private bool isPushPermissionFacilitation;

    /// <summary>
    /// Starts at 0 and is only ever set within 0 to one less than the banner count by the timer.
    /// </summary>
    private int currentPosition;
    /// <summary>
    /// 4500 for the first slide after InitializeAsync, then 4000 for every later slide.
    /// </summary>
    private int carouselTimeMillSec;
    
    // キャンセル実行するため
    private CancellationTokenSource cancellationTokenSource;
    /// <summary>
    /// Token from the current source. A cancelled wait makes CarouselSlideTimer return without
    /// advancing.
    /// </summary>
    private CancellationToken cancellationToken;

    private readonly string viewId = "2.1.1";
    private readonly string viewName = "shinki_login";
    private readonly string eventEnqueteName = "event_goto_setting";
    private readonly string eventLoginName = "event_goto_login";

    /// <summary>
    /// The carousel wraps after this many slides.
    /// </summary>
    private int startupCarouselBannerCount = Const.STARTUP_CAROUSEL_BANNER_COUNT;

    public StartUpViewModel(IGuardianSeqNumberService guardianSeqNumberService)
    {
        this.guardianSeqNumberService = guardianSeqNumberService;
        Tutorialimages = new List<string>
        {
            "tutorial_0.png",
            "tutorial_1.png",            
            "tutorial_2.png",
            "tutorial_3.png",
            "tutorial_4.png"
        };
        helper = new StartUpViewModelHelper();
    }

    public List<string> Tutorialimages { get; set; }

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public bool IsPushBackGround
    {
        get => isPushBackGround;
        set
        {
            isPushBackGround = value;
            RaisePropertyChanged(() => IsPushBackGround);
        }
    }

    public bool IsPushPermissionFacilitation
    {
        get => isPushPermissionFacilitation;
        set
        {
            isPushPermissionFacilitation = value;
            RaisePropertyChanged(() => IsPushPermissionFacilitation);
        }
    }

    /// <summary>
    /// Each set, from the timer or from a swipe in the view, restarts the wait. A manual swipe
    /// therefore gets a full interval before the next automatic move.
    /// </summary>
    public int CurrentPosition
    {
        get => currentPosition;
        set
        {
            currentPosition = value;
            RaisePropertyChanged(() => CurrentPosition);

            // 都度ディスポーズする
            CarucelAsync();
        }
    }

    public CancellationTokenSource CancellationTokenSource
    {
        get => cancellationTokenSource;
        set
        {
            cancellationTokenSource = value;
            RaisePropertyChanged(() => CancellationTokenSource);
        }
    }

    /// <summary>
    /// Supplied from outside this class. If it is left null, the sign-in route only cancels the
    /// timer and sends its event.
    /// </summary>
    public Func<Task> OnNavigateToSignInViewAsync { get; set; }


    public ICommand NavigateToChildEnqueteViewCommand
    {
        get
        {
            // IsTapped is raised and CanExecute is refreshed before the await, so the button stays
            // disabled until navigation returns.
            return navigateToChildEnqueteViewCommand ??= new Command(async () =>
                {
                    IsTapped = true;
                    navigateToChildEnqueteViewCommand.ChangeCanExecute();
                    
                    await NavigateToChildEnqueteViewAsync();

                    IsTapped = false;
                    ((Command)NavigateToChildEnqueteViewCommand).ChangeCanExecute();
                },
                () => !IsTapped);
        }
    }

    public ICommand NavigateToSignInViewCommand
    {
        get
        {
            return navigateToSignInViewCommand ??= new Command(async () =>
                {
                    IsTapped = true;
                    navigateToSignInViewCommand.ChangeCanExecute();
                    
                    await NavigateToSignInViewAsync();

                    IsTapped = false;
                    ((Command)NavigateToSignInViewCommand).ChangeCanExecute();
                },
                () => !IsTapped);
        }
    }

    public ICommand PushPermissionFacilitationCommand
    {
        get
        {
            return pushPermissionFacilitationCommand ??= new Command(async () =>
                {
                    IsTapped = true;
                    pushPermissionFacilitationCommand.ChangeCanExecute();
                    
                    await PushPermissionFacilitationAsync();

                    IsTapped = false;
                    ((Command)PushPermissionFacilitationCommand).ChangeCanExecute();
                },
                () => !IsTapped);
        }
    }


    /// <summary>
    /// Any exception during setup goes to the shared handler, which also skips the timer start if
    /// the failure came earlier.
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            // `&&` binds tighter than `||`, so the condition means iOS, or Android at API level 33
            // or higher. Other platforms skip all push handling.
            await base.InitializeAsync(navigationData);
            
            // 対象OS：iOS、Android33以上
            if (DeviceInfo.Current.Platform == DevicePlatform.iOS ||
                DeviceInfo.Current.Platform == DevicePlatform.Android && DependencyService.Get<IDeviceInfoService>().IsAndroidApiLevel33OrUpper())
            {
                // After the guidance popup has been seen once, the OS dialog is offered at most
                // once per launch, and only when the notification service says it can be shown.
                if (SettingsService.IsDisplayedPushFacilitationPopUp)
                {
                    // アプリ起動から１回だけPUSH認証ダイアログを表示する
                    if (!AppCacheService.IsDisplayedPushPermissionAfterStartUp && DependencyService.Get<INotificationService>().CheckDisplayablePushDialog())
                    {
                        DependencyService.Get<INotificationService>().RequirePushPermissionForAndroid();
                        AppCacheService.IsDisplayedPushPermissionAfterStartUp = true;
                    }
                }
                // アプリ起動後、一度もPUSH認証ダイアログを表示していない場合
                else
                {
                    // iOS端末の場合は"PUSH認証案内ポップアップ"をすぐに表示するため、IsPushPermissionFacilitationを有効にする
                    IsPushBackGround = true;
                    // The popup has never been shown, so the in-app guidance and its background
                    // are turned on. PushPermissionFacilitationAsync later turns the guidance off
                    // and records it as shown.
                    IsPushPermissionFacilitation = true;
                }
            }
            
            // Any earlier wait is cancelled before the delay is set to 4500 and the timer is
            // started.
            DisposeBannerTimer();
            carouselTimeMillSec = 4500;
            CarouselSlideTimer();

            // ダイアログ挙動安定化のためのディレイ
            await Task.Delay(10);

            // Tealiumに送信画面名をダッシュボードに送信する。
            TealiumSettings.TrackViewIdName(viewId, viewName);
            
            // KARTEに送信画面名をダッシュボードに送信する。
            DependencyService.Get<ICalmerexService>()
                .ViewIdName(viewId, viewName);
        }
        catch (Exception ex)
        {
            // Errors from analytics or the push calls go to the shared handler with the same flag
            // the other screens pass.
            await HandleException(ex,true);
        }
    }

    private async Task NavigateToChildEnqueteViewAsync()
    {
        // A parent number is requested only when none is stored. Once saved, it is reused on later
        // visits.
        if (string.IsNullOrEmpty(SettingsService.NoAuthParentSerial))
        {
            try
            {
                var getParentNumberRequestModel = new Models.GuardianSeqNumber.GuardianSeqNumberRequestModel
                {
                    // 親番号発行
                    ApplicationKubun = Const.APPKUBUN_MANABI
                };

                var getParentNumberResponseModel = await guardianSeqNumberService.GetParentNumber(getParentNumberRequestModel);

                // An empty number, or any exception below, shows the failure alert and returns
                // without signing out or navigating.
                if (string.IsNullOrEmpty(getParentNumberResponseModel.ParentNumber))
                {
                    await AppEssentialService.DisplayAlert(Common.Const.URL_ERROR_POPUP_TITLE, Common.Const.FAILURE_GET_PARENT_NUMBER, "OK");
                    return;
                }
                SettingsService.NoAuthParentSerial = getParentNumberResponseModel.ParentNumber;
                SettingsService.NoAuthAuthenticationToken = getParentNumberResponseModel.ParentNumberCheckToken;
                // The survey event is sent only when a new parent number was just issued, not when
                // one was already stored.
                helper.MeasureEvent(eventEnqueteName);
            }
            catch (Exception)
            {
                await AppEssentialService.DisplayAlert(Common.Const.URL_ERROR_POPUP_TITLE, Common.Const.FAILURE_GET_PARENT_NUMBER, "OK");
                return;
            }
            
        }

        // ログイン中の場合はログアウト
        if (!string.IsNullOrEmpty(SettingsService.AuthAccessToken))
        {
            // An existing sign-in is ended by clearing the session, the access token, the cached
            // phone number and the family key info before the survey opens.
            AuthService.PushSession(null);
            SettingsService.AuthAccessToken = null;
            AppCacheService.PhoneNumber = null;
            AppCacheService.ClearFamilyKeyInfo();
        }

        AppCacheService.ChangeAccountState();
        // The carousel wait is cancelled only after navigation completes.
        await NavigationService.NavigateToAsync<ChildEnquete1ViewModel>();
        DisposeBannerTimer();
    }
    
    private async Task NavigateToSignInViewAsync()
    {
        // The delegate runs first, then the wait is cancelled and the login event is sent.
        await (OnNavigateToSignInViewAsync?.Invoke() ?? Task.CompletedTask);
        DisposeBannerTimer();
        helper.MeasureEvent(eventLoginName);
    }
    
    private async Task PushPermissionFacilitationAsync()
    {
        // The guidance is hidden before any OS dialog appears.
        IsPushPermissionFacilitation = false;

        if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
        {
            // On iOS the push dialog comes first, then the tracking dialog, and its result is sent
            // as a measurement event.
            await DependencyService.Get<INotificationService>().RequirePushPermissionForiOSAsync(true);
            
            // IDFA送信許諾ダイアログ
            var resultLoginFlag = await DependencyService.Get<INotificationService>().RequireTrackingAuthorizationForiOSAsync(true);
            
            // 計測イベント送信 
            MeasureUtils.MeasureEventIDFA(resultLoginFlag);
        }
        else if (DeviceInfo.Current.Platform == DevicePlatform.Android)
        {
            DependencyService.Get<INotificationService>().RequirePushPermissionForAndroid();
        }

        // Both flags are set on every platform. The next InitializeAsync then takes the
        // once-per-launch branch instead of showing the guidance again.
        SettingsService.IsDisplayedPushFacilitationPopUp = true;
        
        // ポップアップだった問題でここに移動させた
        AppCacheService.IsDisplayedPushPermissionAfterStartUp = true;
    }
    
    // タイマー処理
     private async void CarouselSlideTimer()
     {
        // Polls once a second while a token source exists. Only CarucelAsync sets it back to null.
        while (CancellationTokenSource !=null) {
           await Task.Delay(1000);
        }
        
        // 新しいインスタンスに置き換え
        CancellationTokenSource = new CancellationTokenSource();
        cancellationToken = CancellationTokenSource.Token;

        try
        {
            // Cancellation throws here, and the catch returns, so a cancelled wait never moves the
            // slide.
            await Task.Delay(carouselTimeMillSec, cancellationToken);

        }
        catch
        {
            return;
        }
        
        // Roop
        carouselTimeMillSec = 4000;
        // スライドは0,1,2,3,4
        if(CurrentPosition < startupCarouselBannerCount -1)
        {
            // With a count of 5, position 3 goes to 4, and position 4 wraps back to 0. Each set
            // calls CarucelAsync, which schedules the next slide.
            CurrentPosition++;
        } else 
        {
            CurrentPosition = 0;
        }
    }

    // Timerのdispose
    private void DisposeBannerTimer()
    {
        // Only cancels. The source stays assigned, so CarouselSlideTimer keeps polling until
        // CarucelAsync clears it.
        if(CancellationTokenSource != null) {
            CancellationTokenSource.Cancel();
        }
    }

    /// <summary>
    /// Cancel, clear, then restart. Clearing before the restart lets the new CarouselSlideTimer
    /// skip its polling loop and start waiting at once.
    /// </summary>
    private void CarucelAsync()
    {
        DisposeBannerTimer();
        CancellationTokenSource = null;
        CarouselSlideTimer();
    }
}
