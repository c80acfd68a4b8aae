// Stand-in for Mono.Android's Android.OS.BuildVersionCodes: the Android API levels.
namespace Android.OS
{
	public enum BuildVersionCodes
	{
		O = 26,
		Q = 29,
		R = 30,
		S = 31,
		SV2 = 32,
		Tiramisu = 33,
		UpsideDownCake = 34,
	}
}
