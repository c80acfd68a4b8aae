/*
 * Contract for HTTP calls whose results are read as TResult: GET, a fetch that posts an object
 * body, POST and PUT with optional token and header strings, a POST that returns only a bool, and
 * a handler for response header models.
 */
using ParentsApp.Models.Base;

namespace ParentsApp.Services.RequestProvider;

public interface IRequestProvider
{
    Task<TResult> GetAsync<TResult>(string uri, string token = "");

    Task<TResult> GetAsyncByPost<TResult>(string uri, object obj, string token = "", string noAuthToken = "");

    Task<TResult> PostAsync<TResult>(string uri, TResult data, string token = "", string header = "");

    Task<TResult> PostAsync<TResult>(string uri, string data, string clientId = "", string clientSecret = "");

    Task<bool> PostSsoAsync<TResult>(string uri, string data);

    Task<TResult> PutAsync<TResult>(string uri, TResult data, string token = "", string header = "");

    Task HandleApiResponse(ResponseHeaderModel response);
}
