#pragma warning disable 1591

namespace ElbeDor.Android.Core {
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
	{
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}
	} // class Resource
} // namespace ElbeDor.Android.Core
#pragma warning restore 1591
