/*
 * Handles touches on the community tab. A press starts navigation to the community screen and
 * records a measure event. Further presses are then ignored for five seconds, so repeated taps
 * don't navigate twice.
 */
using Android.Views;
using ParentsApp.Common;
using ParentsApp.Services.Analytics;
using ParentsApp.ViewModels.Base;
using View = Android.Views.View;

namespace ParentsApp.Droid.Renderers;
public class CommunityViewTouchListener : Java.Lang.Object , View.IOnTouchListener{
// シングルトクリック対策
bool isTransiting = false;
public bool OnTouch(View v, MotionEvent e)
{
    if ((e.Action == MotionEventActions.Down) && !isTransiting)
    {
        isTransiting = true;
        var logTag = CommunityPageEnum.Top;
        var navigationService = ViewModelLocator.Resolve<ParentsApp.Services.Navigation.INavigationService>();
        navigationService.NavigateToCommunity(logTag, "menu", null, false, false, false, null, false, true);
        
        // 5秒はロック
        Task.Run(async () =>
        {
            await MeasureUtils.MeasureChild("event_menu_bbs");
            await Task.Delay(5000);
            isTransiting = false;
        });
    }
    // Returning true consumes every event, so the tab's own selection handling never runs and
    // navigation happens only through the call above.
    return true;
    }
}
