// Stand-in for the _Microsoft.Android.Resource.Designer assembly that the .NET Android build writes
// for an app: the bases of the app's and the libraries' Resource classes. The ids themselves stand
// in the Resource classes.
namespace _Microsoft.Android.Resource.Designer
{
	public class ResourceConstant
	{
	}

	public class Resource
	{
	}
}
