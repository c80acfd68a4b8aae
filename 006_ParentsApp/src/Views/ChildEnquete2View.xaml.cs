/*
 * Gives the view model back and next callbacks and routes both by the cached
 * IsNavigateFromPasswordRemind flag. When it is clear, they go through the navigation service;
 * when set, they act on the navigation stack of the topmost modal page.
 */
using ParentsApp.Helpers;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class ChildEnquete2View : ContentPage
{
    ChildEnquete2ViewModel viewModel;
    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    private readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();
    public ChildEnquete2View()
	{
		InitializeComponent();

		// The binding context is set by InitializeComponent, so this line must follow it.
		viewModel = BindingContext as ChildEnquete2ViewModel;

		viewModel.OnBackPage = new System.Action(BackPage);
		viewModel.OnNextPage = new System.Func<Task>(NextPage);
	}

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        BackPage();
    }

    public void BackPage()
    {
        if (!appCacheService.IsNavigateFromPasswordRemind)
        {
            navigationService.NavigateToPreviousPage();
        }
        else
        {
            var nav = Application.Current.MainPage as CustomNavigationView;

            // With an empty modal stack, going back does nothing.
            if (nav.Navigation.ModalStack.Count > 0)
            {
                var lastIndex = nav.Navigation.ModalStack.Count - 1;
                // The pop is not awaited, so BackPage returns before it finishes.
                nav.Navigation.ModalStack[lastIndex].Navigation.PopAsync();
            }
        }
    }

    private async Task NextPage()
    {
        if (!appCacheService.IsNavigateFromPasswordRemind)
        {
            await this.navigationService.NavigateToAsync<ChildEnqueteConfirmViewModel>();
        }
        else
        {
            var nav = Application.Current.MainPage as CustomNavigationView;

            // If no modal page is open, the confirm page is never created.
            if (nav.Navigation.ModalStack.Count > 0)
            {
                var lastIndex = nav.Navigation.ModalStack.Count - 1;
                var page = PageHelper.CreatePage(typeof(ChildEnqueteConfirmViewModel), null);
                await nav.Navigation.ModalStack[lastIndex].Navigation.PushAsync(page);
                // The confirm page's view model is initialized only after it has been pushed.
                await ((page.BindingContext) as ViewModelBase).InitializeAsync(true);
            }

        }
    }
}
