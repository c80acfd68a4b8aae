/*
 * Code-behind for the news detail page, which handles the "go back" request raised by its view
 * model. The constructor takes the view model from the binding context and gives it the
 * back-navigation callback. When the page was opened from a push notification, it closes the modal
 * and can start the Home or Account tutorial. It then looks for another NewsDetailView, first in
 * the modal stack and then in the navigation stack, and re-initializes its messaging center.
 * Otherwise it does a plain back navigation.
 */
using ParentsApp.Common;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class NewsDetailView : ContentPage
{
    readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();

    private NewsDetailViewModel viewModel;

    public NewsDetailView()
    {
        InitializeComponent();

        // If the binding context is not a NewsDetailViewModel, the cast gives null and the next
        // line throws.
        viewModel = BindingContext as NewsDetailViewModel;
        viewModel.OnBackPage = OnBackPage;
    }

    /// <summary>
    /// afterAction chooses which tab's tutorial runs once the modal has closed.
    /// </summary>
    private async Task OnBackPage(ClosedModalAfterAction afterAction)
    {
        if (viewModel.IsOpenFromPush)
        {
            // The modal is closed before the tutorial starts, so the tutorial shows on the main
            // view underneath.
            await navigationService.NavigateFromModalToPreviousPage();
            switch (afterAction)
            {
                case ClosedModalAfterAction.DisplayHomeTutorial:
                    await (((ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView)
                            ?.BindingContext) as HomeViewModel)
                                    ?.ShowTutorialAsync();
                    break;

                case ClosedModalAfterAction.DisplayMypageTutorial:
                    await (((ViewUtil.GetMainView(TabIndexEnum.Account) as AccountSettingView)
                            ?.BindingContext) as AccountSettingViewModel)
                                    ?.ShowTutorialAsync();
                    break;
            }

            // InitializeMessagingCenterを実行するためにここでForEach
            NewsDetailView targetView = default;

            var modalStacks = Application.Current.MainPage?
                                    .Navigation?.ModalStack;
            if (modalStacks != null)
            {
                // The search runs from the top of the modal stack down, so the most recently
                // pushed NewsDetailView wins.
                for (int i = modalStacks.Count - 1; i >= 0; i--)
                {
                    var view = modalStacks[i];
                    if (view is NewsDetailView)
                    {
                        targetView = view as NewsDetailView;
                        break;
                    }
                }
            }

            // The navigation stack is searched only when no modal NewsDetailView is found.
            if (targetView == default)
            {
                targetView = NavigationUtil
                                .FindViewFromNavigationStack<NewsDetailView>() as NewsDetailView;
            }

            if (targetView == default) return;

            (targetView.BindingContext as NewsDetailViewModel).InitializeMessagingCenter();
        }
        else
        {
            // Pages not opened from a push return through ordinary back navigation.
            await navigationService.NavigateToPreviousPage();
        }
    }
}
