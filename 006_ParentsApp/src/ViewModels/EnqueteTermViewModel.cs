using ParentsApp.ViewModels.Base;
using Microsoft.Maui.Controls;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// Terms-agreement screen; its only logic is recording the page view with Tealium and CALMEREX.
    /// </summary>
    public class EnqueteTermViewModel : ViewModelBase
    {
        private readonly string viewId = "3.1.0";
        private readonly string viewName = "agree_userpolicy";
        
        public override Task InitializeAsync(object? navigationData)
        {
            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);
            return base.InitializeAsync(navigationData);
        }
    }
}
