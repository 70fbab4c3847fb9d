/*
 * SignalR hub that rebroadcasts any message to every connected client.
 */
using Microsoft.AspNet.SignalR;

namespace JALRILOR.Models.Contectus
{
    public class NotificationHub : Hub
    {
        public void Notify(string message)
        {
            Clients.All.receiveNotification(message);
        }
    }
}
