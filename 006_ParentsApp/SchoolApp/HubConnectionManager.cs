using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using ParentsApp.Models;
using POSApp.Helpers;

namespace ParentsApp
{
    /// <summary>
    /// The chat hub connection at Settings.ChatHubUrl. It is opened on first use and tells the hub
    /// whether the signed-in parent is online.
    /// </summary>
    public class HubConnectionManager
    {
        HubConnection connection;

        public async Task IsOnline(bool isOnline)
        {
            if (connection == null)
                connection = new HubConnectionBuilder().WithUrl(Settings.ChatHubUrl).WithAutomaticReconnect().Build();
            if (connection.State == HubConnectionState.Disconnected)
                await connection.StartAsync();
            await connection.InvokeAsync("IsOnline", new OnlineStatus
            {
                UserGUID = clsGeneral.currentUser.UserInfo.GUID.ToString(),
                UserType = "parent",
                IsOnline = isOnline
            });
        }
    }
}
