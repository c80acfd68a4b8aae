using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Models.Messenger;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// The tabs: Home, Print, News and Account. ChangeTabMessage selects a tab by TabIndexEnum value.
/// The tab on top initializes its view model when it is selected and each time the tabs appear,
/// but for NewsView, which does so in its own OnAppearing.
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
    /// The initialization of the tab last shown, for a caller that goes on with the tab after it.
    /// </summary>
    public Task TabInitialization { get; private set; } = Task.CompletedTask;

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

    protected override void OnCurrentPageChanged()
    {
        base.OnCurrentPageChanged();
        InitializeCurrentTab();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        InitializeCurrentTab();
    }

    private void InitializeCurrentTab()
    {
        if (CurrentPage != NewsView)
        {
            TabInitialization = (CurrentPage?.BindingContext as ViewModelBase)?.InitializeAsync(null) ?? Task.CompletedTask;
        }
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
