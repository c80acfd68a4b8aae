using ParentsApp.Models.Child;
using System.Threading.Tasks;

namespace ParentsApp.Services.Children;

/// <summary>
/// Needs a session key and returns the deletion status as a string.
/// </summary>
public interface IChildrenService
{
        /// <summary>
        /// 子供削除
        /// </summary>
        /// <param name="request">こども情報削除リクエスト</param>
        /// <param name="session">セッションキー</param>
        /// <returns>子供削除状態</returns>
        Task<string> DeleteChildAsync(ChildDeleteRequestModel request, string session);
}
