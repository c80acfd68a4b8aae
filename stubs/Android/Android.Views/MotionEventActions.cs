// Stand-in for Mono.Android's Android.Views.MotionEventActions: the kinds of touch event.
namespace Android.Views
{
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}
}
