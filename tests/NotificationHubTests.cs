/*
 * Connects two SignalR clients to the site's NotificationHub and checks that a message one sends
 * through Notify reaches the other as receiveNotification. The handler is registered before the
 * receiver starts, and the receiver starts before the sender invokes, so the message cannot arrive
 * unheard.
 */
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using Xunit;

namespace JALRILOR.Tests
{
    public class NotificationHubTests
    {
        [Fact]
        public void Notify_reaches_every_other_connected_client()
        {
            using (var sender = new HubConnection(Site.Url))
            using (var receiver = new HubConnection(Site.Url))
            {
                var received = new TaskCompletionSource<string>();
                var senderHub = sender.CreateHubProxy("NotificationHub");
                // TrySetResult keeps a second delivery from throwing.
                receiver.CreateHubProxy("NotificationHub").On<string>("receiveNotification", message => received.TrySetResult(message));
                receiver.Start(new LongPollingTransport()).Wait();
                sender.Start(new LongPollingTransport()).Wait();

                senderHub.Invoke("Notify", "New ambulance order").Wait();

                // Waits at most 30 seconds, so a lost message fails the test instead of hanging
                // it.
                Assert.True(received.Task.Wait(30000));
                Assert.Equal("New ambulance order", received.Task.Result);
            }
        }
    }
}
