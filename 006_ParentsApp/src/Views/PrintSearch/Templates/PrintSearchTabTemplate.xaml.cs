namespace ParentsApp.Views.PrintSearch.Templates;

public partial class PrintSearchTabTemplate : ContentView
{
    /// <summary>
    /// One tab of the search modal; a tap hands the tab to the page's ChangeSelectTabCommand.
    /// </summary>
    public PrintSearchTabTemplate()
    {
        InitializeComponent();
    }
}
