/*
 * Code-behind for a search page: it takes its view model from the binding context that the markup
 * sets, and when that view model calls back, it initializes the tag and title/memo child views, in
 * that order, against it.
 */
using System.Threading.Tasks;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.PrintSearch;

namespace ParentsApp.Views;

public partial class PrintSearchView : ContentPage
{
    private PrintSearchViewModel viewModel;

    public PrintSearchView()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which is what sets BindingContext.
        viewModel = BindingContext as PrintSearchViewModel;

        viewModel.OnInitialized = OnInitialized;
    }

    private async Task OnInitialized()
    {
        var debugTagView = PrintSearchByTagView?.BindingContext as PrintSearchByTagViewModel;
        // A child view missing or bound to another type is skipped.
        if (debugTagView is not null)
        {
            await debugTagView.InitializeAsync(viewModel);
        }

        var debugTitleMemoView = PrintSearchByTitleMemoView?.BindingContext as PrintSearchByTitleMemoViewModel;
        if (debugTitleMemoView is not null)
        {
            // Only the title/memo child is stored on the parent, before it initializes.
            viewModel.PrintSearchByTitleMemoViewModel = debugTitleMemoView;
            await debugTitleMemoView.InitializeAsync(viewModel);
        }
    }
}
