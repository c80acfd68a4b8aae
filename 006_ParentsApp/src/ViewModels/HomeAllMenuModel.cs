/*
 * Holds the item types for the all-menu screen lists: ShortcutMenuLayout carries a shortcut icon's
 * number, image and label, and CommonMenuLayout carries either a menu icon or a section header
 * within one list.
 */
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels.HomeAllMenu;

namespace ParentsApp.ViewModels;

public class ShortcutMenuLayout
{
    public ShortcutMenuLayout(
        string iconNo,
        string iconImage,
        string iconLabel)
    {
        this.IconNo = iconNo;
        this.IconImage = iconImage;
        this.IconLabel = iconLabel;
    }

    public string IconNo
    {
        get;
        set;
    }

    public string IconImage
    {
        get;
        set;
    }

    public string IconLabel
    {
        get;
        set;
    }
}

/// <summary>
/// IsMenu tells the two kinds apart: the four-argument constructor builds an icon entry with IsMenu
/// true, and the one-argument constructor builds a header with IsMenu false whose icon fields stay
/// null.
/// </summary>
public class CommonMenuLayout
{
    public CommonMenuLayout(
        string iconNo,
        string iconImage,
        string iconLabel,
        string iconSubLabel)
    {
        this.IsMenu = true;
        this.IconNo = iconNo;
        this.IconImage = iconImage;
        this.IconLabel = iconLabel;
        this.IconSubLabel = iconSubLabel;
    }

    public CommonMenuLayout(
        string label)
    {
        this.IsMenu = false;
        this.HeaderLabel = label;
    }

    public bool IsMenu
    {
        get;
        set;
    }

    public string IconNo
    {
        get;
        set;
    }

    public string IconImage
    {
        get;
        set;
    }

    public string IconLabel
    {
        get;
        set;
    }

    public string IconSubLabel
    {
        get;
        set;
    }

    public string HeaderLabel
    {
        get;
        set;
    }
    /// <summary>
    /// Neither constructor sets this; HomeAllMenuViewModel gives each entry its position in the
    /// list, starting at 0.
    /// </summary>
    public int Index
    {
        get;
        set;
    }
}
