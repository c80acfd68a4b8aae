namespace ParentsApp.Models;

/// <summary>
/// シリアライズ可能なモデルの基底
/// </summary>
public class SerializableModel
{
}
