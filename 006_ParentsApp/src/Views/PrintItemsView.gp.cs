/*
 * Adds to the PrintItemsView page a private nested class whose only member is an empty
 * constructor.
 */
using ParentsApp.ViewModels;

namespace ParentsApp.Views;

public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
    private sealed partial class gp
    {
        public gp() { }
    }
}
