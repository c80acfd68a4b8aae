namespace ParentsApp.Models;

/// <summary>
/// お子さまアンケートの回答
/// </summary>
public class EnqueteModel
{
}
