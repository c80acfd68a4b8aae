namespace ParentsApp.Controls;

/// <summary>
/// タップできる Border。プラットフォーム側のクリックで OnTap が呼ばれ、Tap を発行する。
/// </summary>
public class TapBorder : Border
{
    public event EventHandler Tap;

    public void OnTap()
    {
        if (Tap != null)
            Tap.Invoke(this, new EventArgs());
    }
}
