/*
 * Drops keyboard focus from the keyword entry whenever the view model runs its delete-history,
 * search, history-search or close-keyboard command, or when the container is tapped. On Android,
 * it replaces the entry's built-in clear button with a separate one that shows only while the
 * entry is focused or edited and holds text.
 */
using ParentsApp.Common;

namespace ParentsApp.Views.PrintSearch;

public partial class PrintSearchByTitleMemoView : ContentView
{
    public PrintSearchByTitleMemoView()
    {
        InitializeComponent();

        // The view model is read from the BindingContext that InitializeComponent sets, so this
        // must follow it; a missing context makes the first Subscribe throw.
        var vm = (BindingContext as ViewModels.PrintSearch.PrintSearchByTitleMemoViewModel);

        vm.DeleteHistoryItemCommand.Subscribe(async (item) =>
        {
            LooseFocusFromEntry();
        });

        vm.SeachPrintFromHistoryCommand.Subscribe(async (item) =>
        {
            LooseFocusFromEntry();
        });

        vm.SearchPrintCommand.Subscribe(async (item) =>
        {
            LooseFocusFromEntry();
        });

        vm.CloseSoftwareKeyboardCommand.Subscribe(async (item) =>
        {
            LooseFocusFromEntry();
        });

        if (DeviceUtils.IsAndroid())
        {
            SearchKeywordEntry.ClearButtonVisibility = ClearButtonVisibility.Never;
            SearchKeywordEntry.Focused += SearchEntryEvent_IsVisibleImage;
            SearchKeywordEntry.TextChanged += SearchEntryEvent_IsVisibleImage;
            SearchKeywordEntry.Unfocused += SearchEntry_UnFocused;
            SearchKeywordEntry.Margin = new Thickness(6, 0, 36, 0);
        }
    }

    private void Container_Tapped(object sender, TappedEventArgs e)
    {
        LooseFocusFromEntry();
    }

    private void LooseFocusFromEntry()
    {
        ControlUtils.LooseFocusFromInputView(SearchKeywordEntry);
    }

    private void SearchEntryEvent_IsVisibleImage(object sender, EventArgs e)
    {
        // A null Text makes the comparison false, so the button stays hidden.
        SearchClearbutton.IsVisible = SearchKeywordEntry.Text?.Length > 0;
    }

    private void SearchEntry_UnFocused(object sender, EventArgs e)
    {
        SearchClearbutton.IsVisible = false;
    }

    private void OnClearButton(object sender, EventArgs e)
    {
        // On Android, clearing raises TextChanged, which hides the separate clear button again.
        SearchKeywordEntry.Text = string.Empty;
    }
}
