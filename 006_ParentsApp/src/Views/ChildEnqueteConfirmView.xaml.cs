/*
 * Code-behind for a confirmation page that hands view-side actions to its view model: scrolling
 * back to the top on validation errors, clearing Android entry focus on tap, and navigation
 * callbacks. When the flow came from password remind, those callbacks work on the navigation stack
 * of the topmost modal page instead of the navigation service. The constructor relies on the XAML
 * setting the BindingContext to a ChildEnqueteConfirmViewModel, because every callback is stored
 * on that instance.
 */
using System.Linq;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class ChildEnqueteConfirmView : ContentPage
{
    private ChildEnqueteConfirmViewModel viewModel;
    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    private readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();

    public ChildEnqueteConfirmView()
    {
        InitializeComponent();
        BindableLayout.SetItemTemplate(InputLayout, new DataTemplate(LoadChildNickNameTemplate));
        // The cast gives null if the BindingContext is another type, and the assignments below
        // would then throw.
        viewModel = BindingContext as ChildEnqueteConfirmViewModel;
        viewModel.IsBusy = true;
        viewModel.ValidationErrorAction = () => BackScroll();
        viewModel.OnGetPreviousPageViewModel = OnGetPreviousPageViewModel;
        viewModel.OnBackPageFromPasswordRemind = OnBackPageFromPasswordRemind;
        viewModel.OnOpenTermViewFromPasswordRemind = OnOpenTermViewFromPasswordRemind;
    }

    private void ImageButton_Clicked(object sender, EventArgs e)
    {
        viewModel.BackPage();
    }

    /// <summary>
    /// Method to back to top screen when show error
    /// </summary>
    private void BackScroll()
    {
        InputScrollView.ScrollToAsync(InputScrollView, ScrollToPosition.Start, true);
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        LooseFocusFromEditor();
    }

    private void LooseFocusFromEditor()
    {
        if (DeviceUtils.IsAndroid())
        {
            if (InputLayout.Count > 0)
            {
                // On Android only, this takes the first item of InputLayout, finds its child with
                // AutomationId "EditGrid", and gets the Entry inside that grid's first Border;
                // First throws if no child matches.
                var grid = (InputLayout.Children[0] as VerticalStackLayout).Children.Where(m => m.AutomationId == "EditGrid").First() as Grid;
                var entry = ((grid.Children.First() as Microsoft.Maui.Controls.Border).Content as Microsoft.Maui.Controls.Entry);
                if (entry != null && entry.IsFocused)
                {
                    // Disabling and re-enabling the Entry makes it drop focus without changing its
                    // text.
                    entry.IsEnabled = false;
                    entry.IsEnabled = true;
                }
            }
        }
    }

    private ViewModelBase OnGetPreviousPageViewModel()
    {
        ViewModelBase viewModel;
        if (appCacheService.IsNavigateFromPasswordRemind)
        {
            CustomNavigationView navigationSetting = Application.Current.MainPage as CustomNavigationView;
            int index = navigationSetting.Navigation.ModalStack.Count - 1;
            // Count - 2 is the page beneath the current one on the top modal's stack; a stack of
            // three pages gives index 1.
            int indexPage = navigationSetting.Navigation.ModalStack[index].Navigation.NavigationStack.Count - 2;
            viewModel = navigationSetting.Navigation.ModalStack[index].Navigation.NavigationStack[indexPage].BindingContext as ViewModelBase;
        }
        else
        {
            viewModel = navigationService.PreviousPageViewModel;
        }
        return viewModel;
    }

    private void OnBackPageFromPasswordRemind()
    {
        CustomNavigationView navigationSetting = Application.Current.MainPage as CustomNavigationView;
        // The count check keeps index from becoming -1 when no modal is open.
        if (navigationSetting.Navigation.ModalStack.Count > 0)
        {
            int index = navigationSetting.Navigation.ModalStack.Count - 1;
            navigationSetting.Navigation.ModalStack[index].Navigation.PopAsync();
        }
    }

    private async Task OnOpenTermViewFromPasswordRemind()
    {
        CustomNavigationView navigationSetting = Application.Current.MainPage as CustomNavigationView;
        if (navigationSetting.Navigation.ModalStack.Count > 0)
        {
            int index = navigationSetting.Navigation.ModalStack.Count - 1;
            var page = PageHelper.CreatePage(typeof(EnqueteTermViewModel), null);
            await navigationSetting.Navigation.ModalStack[index].Navigation.PushAsync(page);
            // Initialization starts only after the push has completed, so the new page is already
            // on the modal's stack.
            await (page.BindingContext as ViewModelBase).InitializeAsync(true);
        }
    }
}
