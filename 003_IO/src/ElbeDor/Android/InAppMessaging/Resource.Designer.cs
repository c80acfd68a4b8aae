#pragma warning disable 1591

namespace ElbeDor.Android.InAppMessaging {
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
	{
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}
	} // class Resource
} // namespace ElbeDor.Android.InAppMessaging
#pragma warning restore 1591
