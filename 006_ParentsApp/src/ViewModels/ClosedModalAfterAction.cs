/*
 * Follow-up step after a modal closes: nothing, or one of two tutorials.
 */
namespace ParentsApp.ViewModels;

public enum ClosedModalAfterAction
{
    None,
    DisplayHomeTutorial,
    DisplayMypageTutorial,
}
