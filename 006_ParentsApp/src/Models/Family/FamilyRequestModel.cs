/*
 * Request model that sends only what RequestBaseModel defines and declares no members of its own.
 */
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Family
{
    public class FamilyRequestModel : RequestBaseModel
    {
    }
}
