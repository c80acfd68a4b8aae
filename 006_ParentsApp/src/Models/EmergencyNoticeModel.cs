namespace ParentsApp.Models;

/// <summary>
/// 緊急のお知らせ
/// </summary>
public class EmergencyNoticeModel
{
}
