// Stand-in for Mono.Android's Android.Views.WindowFeatures: the features a window can request.
namespace Android.Views
{
	public enum WindowFeatures
	{
		OptionsPanel = 0,
		NoTitle = 1,
		ActionBar = 8,
	}
}
