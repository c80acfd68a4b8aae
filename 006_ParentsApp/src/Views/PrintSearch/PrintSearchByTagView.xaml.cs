namespace ParentsApp.Views.PrintSearch;

public partial class PrintSearchByTagView : ContentView
{
    /// <summary>
    /// The view model is created by the XAML; PrintSearchView initializes it with itself once the
    /// search modal is ready.
    /// </summary>
    public PrintSearchByTagView()
    {
        InitializeComponent();
    }
}
