/*
 * Code-behind for the first survey page, handling back and forward moves. The constructor hands
 * NextPage to the view model as its forward callback, and the image button calls BackPage. Both
 * read the same cache flag: when it is off, the shared navigation service moves between pages;
 * when it is on, pages are pushed or popped inside the topmost modal page's own stack, and nothing
 * happens if no modal is open.
 */
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// 受入れ
/// 第1回アンケート
/// </summary>
public partial class ChildEnquete1View : ContentPage
{
    private ChildEnquete1ViewModel viewModel;

    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

    private readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();

    public ChildEnquete1View()
    {
        InitializeComponent();
        // The XAML must set a ChildEnquete1ViewModel as BindingContext; otherwise the cast yields
        // null and the next line throws.
        viewModel = BindingContext as ChildEnquete1ViewModel;
        viewModel.OnNextPage = NextPage;
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        BackPage();
    }

    public void BackPage()
    {
        if (!this.appCacheService.IsNavigateFromPasswordRemind)
        {
            this.navigationService.NavigateToPreviousPage();
        }
        else
        {
            CustomNavigationView currentPage = Microsoft.Maui.Controls.Application.Current.MainPage as CustomNavigationView;
            if (currentPage.Navigation.ModalStack.Count > 0)
            {
                // The last modal entry is the topmost one; with two modals open, the index is 1.
                int index = currentPage.Navigation.ModalStack.Count - 1;
                currentPage.Navigation.ModalStack[index].Navigation.PopAsync();
            }
        }
    }

    private async Task NextPage()
    {
        if (!this.appCacheService.IsNavigateFromPasswordRemind)
        {
            await this.navigationService.NavigateToAsync<ChildEnquete2ViewModel>();
        }
        else
        {
            CustomNavigationView currentPage = Microsoft.Maui.Controls.Application.Current.MainPage as CustomNavigationView;
            if (currentPage.Navigation.ModalStack.Count > 0)
            {
                int index = currentPage.Navigation.ModalStack.Count - 1;
                Page nextPage = Helpers.PageHelper.CreatePage(typeof(ChildEnquete2ViewModel), null);
                await currentPage.Navigation.ModalStack[index].Navigation.PushAsync(nextPage);
                // Pages pushed here skip the navigation service, so their view model is
                // initialized by hand after the push.
                await (nextPage.BindingContext as ViewModelBase).InitializeAsync(null);
            }
        }
    }
}
