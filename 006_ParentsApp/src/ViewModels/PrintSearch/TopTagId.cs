/*
 * Two fixed top tags for print search: Priority is 0 and Untag is 1.
 */
namespace ParentsApp.ViewModels.PrintSearch;

public enum TopTagId
{
    Priority,
    Untag,
}
