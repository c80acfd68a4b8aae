namespace ParentsApp.ViewModels.Base;

/// <summary>
/// The app's root navigation page; App.MainPage is one of these.
/// </summary>
public class CustomNavigationView : NavigationPage
{
    public CustomNavigationView()
    {
    }

    public CustomNavigationView(Page root) : base(root)
    {
    }
}
