// Stand-in for Mono.Android's Android.Content.Res.Configuration: the device configuration a
// context's resources follow (here only the font scale).
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public sealed class Configuration : Java.Lang.Object
	{
		public float FontScale { get; set; } = 1;

		public void SetToDefaults ()
		{
			FontScale = 1;
		}
	}
}
