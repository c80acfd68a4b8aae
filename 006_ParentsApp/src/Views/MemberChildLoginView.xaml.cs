/*
 * Code-behind for the member child login page. The constructor takes the view model from the
 * binding context set in XAML and gives it two callbacks, so it can ask the page to go back or to
 * open the home tab. The hardware back button and the image button both defer to the view model's
 * BackPage.
 */
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using Page = ParentsApp.Common.TypeEnum.Page;

namespace ParentsApp.Views;

public partial class MemberChildLoginView : ContentPage
{
	private MemberChildLoginViewModel viewModel;

	private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
	private readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();

	public MemberChildLoginView()
	{
		InitializeComponent();

		// After InitializeComponent the binding context must be a MemberChildLoginViewModel, or
		// the next line throws on null.
		viewModel = BindingContext as MemberChildLoginViewModel;
		viewModel.OnBackPage = OnBackPage;
		viewModel.OnNavigateToHomeViewAsync = OnNavigateToHomeViewAsync;
	}

	protected override bool OnBackButtonPressed()
	{
		viewModel?.BackPage();

		// Returning true stops the platform's default back action, leaving navigation to the view
		// model.
		return true;
	}

	private async void CloseModal(object sender, EventArgs e)
	{
		await Navigation.PopModalAsync();
	}

	private void SwitchEyeImage(object sender, EventArgs e)
	{
		// The icon is chosen from the state before the toggle, so hidden text switches to the open
		// eye.
		EyeImage.Source = Password.IsPassword == true ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
		Password.IsPassword = !Password.IsPassword;
	}

	private async void ImageButton_Clicked(object sender, EventArgs e)
	{
		await viewModel?.BackPage();
	}

	private void Container_Tapped(object sender, TappedEventArgs e)
	{
		ControlUtils.LooseFocusFromInputView(MembershipNumber);
		ControlUtils.LooseFocusFromInputView(Password);
	}

	private async Task OnBackPage(Page transitionSource)
	{
		// Only for a deferred deep link arriving from HomeEdit: the query is cleared and the home
		// tab's tutorial shown before going back.
		if (appCacheService.IsFromDeferredDeepLink() && transitionSource == Page.HomeEdit)
		{
			appCacheService.DeferredDeepLinkUriQuery = null;
			var homeView = (((Application.Current.MainPage as CustomNavigationView).Navigation.NavigationStack[0] as MainView).FindByName("HomeView") as HomeView);
			await (homeView.BindingContext as HomeViewModel)?.ShowTutorialAsync();
		}

		await navigationService.NavigateToPreviousPage();
	}

	private async Task<HomeViewModel> OnNavigateToHomeViewAsync()
	{
		await navigationService.NavigateToMainView(TabIndexEnum.Home);
		var mainView = ViewUtil.GetMainView(TabIndexEnum.Home);
		var homeView = mainView as HomeView;

		var homeViewModel = homeView.BindingContext as HomeViewModel;

		// The home view model is initialized with a null argument before being returned.
		await homeViewModel.InitializeAsync(null);

		return homeViewModel;
	}
}
