/*
 * Page code-behind that sends back-button clicks to its bound view model and takes focus off the
 * Email field when the container is tapped.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class EntryCampaignCodeView : ContentPage
{
	EntryCampaignCodeViewModel viewModel;
    public EntryCampaignCodeView()
	{
		InitializeComponent();
		// The as-cast leaves viewModel null when the BindingContext is another type.
		viewModel = BindingContext as EntryCampaignCodeViewModel;
    }

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
		//戻る
        await viewModel?.BackPageAsync();
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        ControlUtils.LooseFocusFromInputView(Email);
    }
}
