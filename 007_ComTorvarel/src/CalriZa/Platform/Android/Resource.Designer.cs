#pragma warning disable 1591

namespace CalriZa.Platform.Android
{
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
	}
}
#pragma warning restore 1591
