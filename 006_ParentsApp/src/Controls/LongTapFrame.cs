/*
 * Border whose LongTap and Clicked events fire only when outside code calls OnLongTap or OnClick.
 */
namespace ParentsApp.Controls;

public class LongTapFrame : Border
{
    public event EventHandler LongTap;
    public event EventHandler Clicked;
    public void OnLongTap()
    {
        if (LongTap != null)
            LongTap.Invoke(this, new EventArgs());
    }
    public void OnClick()
    {
        if (Clicked != null)
            Clicked.Invoke(this, new EventArgs());
    }
}
