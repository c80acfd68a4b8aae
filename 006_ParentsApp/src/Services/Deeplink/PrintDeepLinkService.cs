/*
 * Handles print deep links by showing the print items page inside the main view. It acts only when
 * the current navigation page is a MainView. It then re-initialises that view's MainViewModel and
 * switches the current page to the child named "PrintItemsView".
 */
using System.Collections.Specialized;
using ParentsApp.ViewModels;
using ParentsApp.Views;

namespace ParentsApp.Services.Deeplink
{

    public class PrintDeepLinkService : DeepLinkService
    {
        public PrintDeepLinkService() { }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override async Task Execute(NameValueCollection query)
        {

            // On any other page the link is ignored.
            var mainView = CustomNavigationView.CurrentPage as MainView;
            if (mainView is not null)
            {
                // Initialisation is awaited before the tab switch, so the page is selected only
                // after the view model has reloaded.
                await (mainView.BindingContext as MainViewModel).InitializeAsync(null);
                var printItemsView = mainView.FindByName("PrintItemsView") as PrintItemsView;
                mainView.CurrentPage = printItemsView;
            }
        }

        protected override void Terminate()
        {
            base.Terminate();
        }
    }

}
