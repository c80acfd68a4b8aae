/*
 * Contract for supplying a base URL string through Get.
 */
namespace ParentsApp.Models
{
	public interface IBaseUrl
	{
		string Get();
	}
}
