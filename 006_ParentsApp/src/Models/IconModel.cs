namespace ParentsApp.Models;

/// <summary>
/// アイコン
/// </summary>
public class IconModel
{
}
