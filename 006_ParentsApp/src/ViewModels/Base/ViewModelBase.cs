using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;

namespace ParentsApp.ViewModels.Base;

/// <summary>
/// Base of every screen's view model: the shared services, the busy flag and the common error
/// handling. InitializeAsync is called by the navigation service with the navigation parameter.
/// </summary>
public abstract class ViewModelBase : ExtendedBindableObject
{
    private bool isBusy;

    public ViewModelBase()
    {
        NavigationService = ViewModelLocator.Resolve<INavigationService>();
        AppEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
        AppCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        SettingsService = ViewModelLocator.Resolve<ISettingsService>();
        AuthService = ViewModelLocator.Resolve<IAuthService>();
    }

    public INavigationService NavigationService { get; }

    public IAppEssentialService AppEssentialService { get; }

    public IAppCacheService AppCacheService { get; }

    public ISettingsService SettingsService { get; }

    public IAuthService AuthService { get; }

    /// <summary>
    /// The secure session key of the signed-in parent, read from the stored session each time.
    /// </summary>
    public SessionModel Session => AuthService.PopSessionKey();

    public bool IsBusy
    {
        get => isBusy;
        set
        {
            isBusy = value;
            RaisePropertyChanged(() => IsBusy);
        }
    }

    private bool? isConnected;

    /// <summary>
    /// Read live from Connectivity until a view model sets it; a set value is kept and notified.
    /// </summary>
    public bool IsConnected
    {
        get => isConnected ?? Connectivity.Current.NetworkAccess == NetworkAccess.Internet;
        set
        {
            isConnected = value;
            RaisePropertyChanged(() => IsConnected);
        }
    }

    public virtual Task InitializeAsync(object navigationData)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Records the exception; with isAlertDisplayed an expired session sends the parent to sign in
    /// and any other failure shows the communication error.
    /// </summary>
    public virtual async Task HandleException(Exception exception, bool isAlertDisplayed = false)
    {
        IsBusy = false;
        DependencyService.Get<ICrashlyticsService>()?.RecordException(exception, GetType().Name);
        if (!isAlertDisplayed)
        {
            return;
        }

        if (exception is HttpAuthenticationException || exception is SessionNullException)
        {
            await AppEssentialService.DisplayAlert(Const.SESSION_ERROR_TITLE, Const.SESSION_ERROR_MESSAGE, Const.POPUP_OK);
            await NavigationService.NavigationManualSignInAsync(true);
            return;
        }

        await AppEssentialService.DisplayAlert(Const.COMMUNICATION_ERROR_TITLE, Const.COMMUNICATION_ERROR_MESSAGE, Const.POPUP_OK);
    }

    /// <summary>
    /// Opens the FAQ page in the in-app web view.
    /// </summary>
    protected virtual async Task NavigateToFAQ(Action callback = null)
    {
        await NavigationService.NavigateToWebViewAsync(new WebViewRequestModel { ContentUrl = Const.URL_FAQ }, false, true);
    }

    /// <summary>
    /// Opens the page that explains how to use the app.
    /// </summary>
    protected async Task OpenHowToUseAppPageAsync()
    {
        await NavigationService.NavigateToWebViewAsync(new WebViewRequestModel { ContentUrl = App.AppConfigs.AppDescriptionUrl });
    }
}
