namespace ParentsApp.Models;

/// <summary>
/// ショートカットメニューのアイコン
/// </summary>
public class ShortcutMenuModel
{
}
