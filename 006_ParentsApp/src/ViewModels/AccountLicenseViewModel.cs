/*
 * Drives the open-source license screen. Initialization runs the base setup and records the screen
 * id and name with both analytics services, passing any exception to HandleException. BackPage
 * pops the page without awaiting the navigation.
 */
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class AccountLicenseViewModel : ViewModelBase
    {
        readonly string viewId = "23.1.0";
        readonly string viewName = "oss_licence";
        public AccountLicenseViewModel() { }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                await base.InitializeAsync(navigationData);

                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception e)
            {
                await HandleException(e, true);
            }
        }
        public void BackPage()
        {
            NavigationService.NavigateToPreviousPage();
        }
    }
}
