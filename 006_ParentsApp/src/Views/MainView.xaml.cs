using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Models.Messenger;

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

    /// <summary>
    /// Each tab's view model is initialized whenever its tab is shown.
    /// </summary>
    protected override async void OnCurrentPageChanged()
    {
        base.OnCurrentPageChanged();
        await ((CurrentPage?.BindingContext as ViewModels.Base.ViewModelBase)?.InitializeAsync(null) ?? Task.CompletedTask);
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
