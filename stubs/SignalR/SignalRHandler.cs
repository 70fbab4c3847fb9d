// Stand-in for the OWIN host of SignalR on System.Web (app.MapSignalR of Microsoft.AspNet.SignalR.SystemWeb),
// which can't be had here: a System.Web handler for signalr/* that turns each request into an OWIN
// environment and hands it to a HubDispatcher of Microsoft.AspNet.SignalR.Core.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;

namespace SignalRHost
{
    public class SignalRHandler : IHttpHandler
    {
        static SignalRHandler()
        {
            GlobalHost.DependencyResolver.Register(typeof(IProtectedData), () => new DefaultProtectedData());
            GlobalHost.DependencyResolver.InitializeHost("signalr", CancellationToken.None);
        }

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var request = context.Request;
            var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in request.Headers)
                requestHeaders[name] = request.Headers.GetValues(name);
            var responseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            var body = new MemoryStream();
            // owin.CallCancelled is set to CancellationToken.None, so a client that disconnects
            // never cancels the call. SignalR's System.Web host cancels it when the client goes
            // away.
            var env = new Dictionary<string, object>(StringComparer.Ordinal)
            {
                { "owin.Version", "1.0" },
                { "owin.RequestMethod", request.HttpMethod },
                { "owin.RequestScheme", request.Url.Scheme },
                { "owin.RequestProtocol", request.ServerVariables["SERVER_PROTOCOL"] ?? "HTTP/1.1" },
                { "owin.RequestPathBase", request.ApplicationPath.TrimEnd('/') },
                { "owin.RequestPath", request.Path.Substring(request.ApplicationPath.TrimEnd('/').Length) },
                { "owin.RequestQueryString", request.Url.Query.TrimStart('?') },
                { "owin.RequestHeaders", requestHeaders },
                { "owin.RequestBody", request.InputStream },
                { "owin.ResponseHeaders", responseHeaders },
                { "owin.ResponseBody", body },
                { "owin.CallCancelled", CancellationToken.None },
                { "server.User", context.User },
            };

            // a new dispatcher for each request: one shared dispatcher keeps the hubs of earlier requests
            var dispatcher = new HubDispatcher(new HubConfiguration());
            dispatcher.Initialize(GlobalHost.DependencyResolver);
            dispatcher.ProcessRequest(env).Wait();

            object status;
            if (env.TryGetValue("owin.ResponseStatusCode", out status))
                context.Response.StatusCode = (int)status;
            foreach (var header in responseHeaders)
            {
                if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    context.Response.ContentType = header.Value[0];
                else
                    context.Response.AppendHeader(header.Key, string.Join(",", header.Value));
            }
            // The whole response is held in memory until the dispatcher's task completes.
            // SignalR's System.Web host streams to the client as it writes, so a streaming
            // transport here sees nothing until the request ends.
            body.WriteTo(context.Response.OutputStream);
        }
    }
}
