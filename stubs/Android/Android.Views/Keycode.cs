// Stand-in for Mono.Android's Android.Views.Keycode: the key codes of the device's keys.
namespace Android.Views
{
	public enum Keycode
	{
		Back = 4,
	}
}
