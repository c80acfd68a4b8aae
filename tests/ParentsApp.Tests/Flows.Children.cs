namespace ParentsApp.Tests;

public static partial class Flows
{
    /// <summary>
    /// A new user (a guest: the app keeps its children on the device) who answered the
    /// questionnaire for one child and accepted the terms from the start screen; the device is left
    /// on the home tab. school and grade are the buttons of the first questionnaire page (no grade
    /// for 高卒以上), course the course taken (null: 受講していない).
    /// </summary>
    public static Device StartAsGuest(string school = "小学生", string grade = "小学3年生", string course = null, Action<ApiServer.Store> setup = null)
    {
        var device = Device.Start(setup);
        device.Tap("はじめる");
        device.Tap(school);
        if (grade != null)
        {
            device.Tap(grade);
        }
        device.Tap(course == null ? "受講していない" : "受講している");
        if (course != null)
        {
            device.Tap(course);
        }
        device.Tap("利用規約に同意する");
        device.Tap("ChildEnqueteConfirm_StartButton");
        return device;
    }

    /// <summary>
    /// From the main tabs, opens マイページ > お子さまを追加 and fills in the display name, grade and
    /// course (names as the pickers list them).
    /// </summary>
    public static void OpenAddChild(Device device, string nickName, string grade, string course)
    {
        device.Tap(4); // マイページ
        device.Tap("お子さまを追加");
        device.Type("AddChild_DisplayNameInput", nickName);
        device.Tap("選択してください");
        device.Tap(grade);
        device.Tap("選択してください");
        device.Tap(course);
    }
}
