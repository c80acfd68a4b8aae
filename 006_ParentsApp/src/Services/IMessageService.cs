/*
 * Shows toast messages in two variants, each treated as a success by default.
 */
namespace ParentsApp.Services
{
    public interface IMessageService
    {
        void ShowToast(string message, bool success = true);
        void TopLevelShowToast(string message, bool success = true);
    }
}
