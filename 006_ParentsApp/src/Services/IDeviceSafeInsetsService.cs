/*
 * Returns the device's top and bottom safe-area inset sizes.
 */
namespace ParentsApp.Services;

public interface IDeviceSafeInsetsService
{
    double GetSafeAreaTop();
    double GetSafeAreaBottom();
}
