using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Models.Messenger;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// The tabs: Home, Print, News and Account. ChangeTabMessage selects a tab by TabIndexEnum value.
/// </summary>
public partial class MainView : TabbedPage
{
    public MainView()
    {
        InitializeComponent();

        WeakReferenceMessenger.Default.Register<ChangeTabMessage>(this, (r, m) => SelectTab((TabIndexEnum)m.Value));
        IsViewInitialized = true;
    }

    public bool IsViewInitialized { get; private set; }

    /// <summary>
    /// A tab loads its content each time it is selected; the home tab is loaded by the sign-in.
    /// </summary>
    protected override async void OnCurrentPageChanged()
    {
        base.OnCurrentPageChanged();
        if (CurrentPage != HomeView && CurrentPage?.BindingContext is ViewModelBase viewModel)
        {
            await viewModel.InitializeAsync(null);
        }
    }

    /// <summary>
    /// The page of a tab, or null for a value with no tab of its own.
    /// </summary>
    public ContentPage GetTabPage(TabIndexEnum tabIndex)
    {
        return tabIndex switch
        {
            TabIndexEnum.Home => HomeView,
            TabIndexEnum.Print => PrintItemsView,
            TabIndexEnum.News => NewsView,
            TabIndexEnum.Account => AccountSettingView,
            _ => null
        };
    }

    public void SelectTab(TabIndexEnum tabIndex)
    {
        var page = GetTabPage(tabIndex);
        if (page != null)
        {
            CurrentPage = page;
        }
    }
}
