/*
 * ScrollView whose BackgroundTouched event fires only when outside code calls OnBackgroundTouched;
 * with no handlers attached, nothing happens.
 */
namespace ParentsApp.Controls;

public class PopupBackgroundScrollView : ScrollView
{
    public event EventHandler BackgroundTouched;
    public PopupBackgroundScrollView()
    {
    }
    public void OnBackgroundTouched()
    {
        if (BackgroundTouched != null)
            BackgroundTouched.Invoke(this, new EventArgs());
    }
}
