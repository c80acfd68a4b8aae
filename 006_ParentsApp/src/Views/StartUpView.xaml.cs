using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// 起動画面
/// </summary>
public partial class StartUpView : ContentPage
{
    private readonly StartUpViewModel viewModel;

    public StartUpView()
    {
        InitializeComponent();

        // AutoWireViewModel sets the view model during InitializeComponent.
        viewModel = BindingContext as StartUpViewModel;
        viewModel.OnNavigateToSignInViewAsync = NavigateToSignInViewAsync;
    }

    private async Task NavigateToSignInViewAsync()
    {
        await ViewModelLocator.Resolve<INavigationService>().NavigateToAsync<SignInViewModel>(new SignInViewModelData
        {
            IsHeaderVisibled = true,
            IsBackButtonVisibled = true
        });
    }
}
