/*
 * Shows the category and text entered on the previous opinions-and-requests screen for
 * confirmation, then submits them. InitializeAsync copies Category, Contents and a one-based
 * CategoryNum from the input view model passed as navigation data. RegistOpinionsAndRequestsAsync
 * sends these values, with the device OS and model, through either the authenticated or the
 * no-auth service call, depending on AppCacheService.IsNoAuth. After a successful send, the input
 * page is removed from the back stack before navigating back, so the user lands on the page that
 * opened the input screen. Each command sets IsTapped while its work runs, so its can-execute
 * check rejects further taps.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.OpinionsAndRequests;
using ParentsApp.Services;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.OpinionsAndRequests;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels;
public class OpinionsAndRequestsConfirmViewModel : ViewModelBase
{
    /// <summary>
    /// Sent in place of the OS text or the model text when the device reports an empty value.
    /// </summary>
    private const string NOT_GET_OS_AND_MODEL = "-";
    /// <summary>
    /// Added to the zero-based radio-button index from the input screen, so the category code that
    /// is sent is one-based.
    /// </summary>
    private const int ADD_INDEX = 1;
    private readonly IOpinionsAndRequestsService opinionsAndRequestsService;
    private bool isValid;
    private bool isTapped;
    private string contents;
    private string category;
    private string categoryNum;
    /// <summary>
    /// Kept from the last navigation. InitializeAsync reads it with null-forgiving access, so the
    /// first initialization must receive the input view model.
    /// </summary>
    private OpinionsAndRequestsViewModel? opinionsAndRequestsViewModel;
    private OpinionsAndRequestsConfirmViewModelHelper helper;
    private readonly string viewId = "16.1.12";
    private readonly string viewName = "requests_confirm";

    public OpinionsAndRequestsConfirmViewModel(IOpinionsAndRequestsService opinionsAndRequestsService)
    {
        this.opinionsAndRequestsService = opinionsAndRequestsService;
        helper = new OpinionsAndRequestsConfirmViewModelHelper();
    }

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public bool IsValid
    {
        get => isValid;
        set
        {
            isValid = value;
            RaisePropertyChanged(() => IsValid);
        }
    }

    public string Contents
    {
        get => contents;
        set
        {
            contents = value;
            RaisePropertyChanged(() => Contents);
        }
    }

    public string Category
    {
        get => category;
        set
        {
            category = value;
            RaisePropertyChanged(() => Category);
        }
    }

    public string CategoryNum
    {
        get => categoryNum;
        set
        {
            categoryNum = value;
            RaisePropertyChanged(() => CategoryNum);
        }
    }

    public Action? OnInitialized { get; set; }

    public ICommand FixOpinionsAndRequestsCommand => new Command(async () =>
    {
        // While IsTapped is true, the can-execute lambda returns false, so the command refuses
        // another tap until the awaited work has finished.
        IsTapped = true;
        await FixOpinionsAndRequestsAsync();
        ((Command)FixOpinionsAndRequestsCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public ICommand RegistOpinionsAndRequestsCommand => new Command(async () =>
    {
        IsTapped = true;
        await RegistOpinionsAndRequestsAsync();
        ((Command)RegistOpinionsAndRequestsCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public ICommand NavigateToContactPageCommand => new Command(async () =>
    {
        IsTapped = true;
        await NavigateToContactPageAsync();
        ((Command)NavigateToContactPageCommand).ChangeCanExecute();
        IsTapped = false;
    }, () => !IsTapped);

    public override async Task InitializeAsync(object navigationData)
    {
        await base.InitializeAsync(navigationData);

        // viewModelに前の画面の入力値を持たせておく
        if (navigationData is OpinionsAndRequestsViewModel)
        {
            opinionsAndRequestsViewModel = (OpinionsAndRequestsViewModel)navigationData;
        }
        Category = opinionsAndRequestsViewModel!.Category.Value;
        Contents = opinionsAndRequestsViewModel!.Contents.Value;
        // Example: the third radio button has index 2, so CategoryNum becomes "3". This string,
        // not the Category text, is what the request sends as the category code.
        CategoryNum = (opinionsAndRequestsViewModel!.CategoryNum + ADD_INDEX).ToString();
        OnInitialized?.Invoke();
        TealiumSettings.TrackViewIdName(viewId, viewName);
        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
    }

    /// <summary>
    /// 意見・要望を登録
    /// </summary>    
    public async Task RegistOpinionsAndRequestsAsync()
    {
        IsBusy = true;
        try
        {
            // The platform name and the version are joined with no separator, for example
            // "Android" and "14" give "Android14".
            string currentOs = Device.RuntimePlatform + DeviceInfo.Current.VersionString;
            string currentModel = DeviceInfo.Model;
            if (string.IsNullOrEmpty(currentOs))
            {
                currentOs = NOT_GET_OS_AND_MODEL;
            }
            if (string.IsNullOrEmpty(currentModel))
            {
                currentModel = NOT_GET_OS_AND_MODEL;
            }

            // Signed-in users send the request with the session id. No-auth users send the stored
            // guardian serial in the request body instead.
            if (!AppCacheService.IsNoAuth)
            {
                var request = new OpinionsAndRequestsRequestModel
                {
                    FeedBackRequestCategoryKubun = categoryNum,
                    FeedBackRequestDetail = Contents,
                    OS = currentOs,
                    ModelName = currentModel
                };

                // An exception from the service stops the back-stack removal and navigation below
                // and goes straight to HandleException.
                await opinionsAndRequestsService.RegistOpinionsAndRequestsAsync(request, Session.Id);
            }
            else
            {
                var request = new OpinionsAndRequestsNoAuthRequestModel
                {
                    GuardianSeqNumber = SettingsService.NoAuthParentSerial,
                    FeedBackRequestCategoryKubun = categoryNum,
                    FeedBackRequestDetail = Contents,
                    OS = currentOs,
                    ModelName = currentModel
                };

                await opinionsAndRequestsService.RegistOpinionsAndRequestsNoAuthAsync(request);
            }

            // 遷移元（入力画面）を戻るボタンでは戻れないようにする
            await NavigationService.RemoveLastFromBackStackAsync();

            // 最初の画面に戻る(遷移元)
            await NavigationService.NavigateToPreviousPage();
            // The toast and the measurement event run only after the send and both navigation
            // steps succeeded. Any failure skips them.
            DependencyService.Get<IMessageService>().ShowToast(Const.OPINIONS_AND_REQUESTS_REGISTED_MESSEAGE, true);
            helper.MeasureEvent();
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
        finally
        {
            // Runs on both success and failure, so the busy flag is always cleared.
            IsBusy = false;
        }
    }

    /// <summary>
    /// 意見・要望登録画面に戻り、入力内容を修正
    /// </summary>
    /// <returns></returns>
    public async Task FixOpinionsAndRequestsAsync()
    {
        await NavigationService.NavigateToPreviousPage();
        // The command resets IsTapped only after this method returns, so the half-second pause
        // keeps taps blocked while the page goes back.
        await Task.Delay(500);
    }

    /// <summary>
    /// お問い合わせ窓口のページへ移動
    /// </summary>
    /// <returns></returns>
    public async Task NavigateToContactPageAsync()
    {
        // The same contact page that the input screen opens, shown in a web view through the
        // navigation service.
        var contentUrl = Const.OPINIONS_AND_REQUESTS_CONTACT_URL;
        var requestModelWeb = new WebViewRequestModel() { ContentUrl = contentUrl };
        await AppEssentialService.ShowWebViewAsync(requestModelWeb, NavigationService, false);
    }
}
