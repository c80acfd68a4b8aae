/*
 * Contract for placing a phone call to the given number string.
 */
namespace ParentsApp.Services.PhoneCall;

public interface IPhoneCallService
{
    void PhoneCall(string phonenumber);
}
