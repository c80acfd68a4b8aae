// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager. The resource ids are compiled in
// here, so there is nothing to update.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}
