/*
 * String keys naming page variants for the phone and email create or update flows; each value
 * equals its constant name.
 */
namespace ParentsApp.Models.Base;

/// <summary>
/// Page unique key
/// </summary>
public class PageKeys
{
    public const string PhoneNumberCreate = "PhoneNumberCreate";
    public const string PhoneNumberUpdate = "PhoneNumberUpdate";
    public const string EmailCreate = "EmailCreate";
    public const string EmailUpdate = "EmailUpdate";
    public const string EmailCreateFromHome = "EmailCreateFromHome";
}
