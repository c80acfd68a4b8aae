/*
 * Code-behind for a page whose back button picks a route from the shared app cache flag: the
 * navigation service's previous page normally, or, after the password-reminder flow, a pop inside
 * the topmost modal page's own navigation stack.
 */
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class EnqueteTermView : ContentPage
{
    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    private readonly EnqueteTermViewModel viewModel;

    private readonly INavigationService navigationService =
        ViewModelLocator.Resolve<INavigationService>();

    public EnqueteTermView()
    {
        InitializeComponent();
        // The as-cast leaves viewModel null if the XAML binding context is another type.
        viewModel = BindingContext as EnqueteTermViewModel;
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
            var customNavigationView = Application.Current.MainPage as CustomNavigationView;
            // The count check keeps an empty modal stack from being indexed.
            if (customNavigationView.Navigation.ModalStack.Count > 0)
            {
                // Topmost modal is the last entry, e.g. Count 2 gives index 1.
                int index = customNavigationView.Navigation.ModalStack.Count - 1;
                var convView = customNavigationView.Navigation.ModalStack[index];
                convView.Navigation.PopAsync();
            }
        }
    }
}
