// Stand-in server core: an HttpListener on 127.0.0.1 that routes POST/GET by path to handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public class Request
    {
        public string Method;
        public string Path;
        public string Body;
        public NameValueLookup Headers;
        public NameValueLookup Query;
    }

    public delegate string NameValueLookup(string name);

    public class Response
    {
        public int Status;
        public string Body;
        /// <summary>
        /// A file's bytes, sent as they are in place of Body.
        /// </summary>
        public byte[] Bytes;

        public static Response Json(int status, string body)
        {
            return new Response { Status = status, Body = body };
        }
    }

    public sealed class HttpServer : IDisposable
    {
        readonly HttpListener Listener = new HttpListener();
        readonly Dictionary<string, Func<Request, Task<Response>>> Routes = new Dictionary<string, Func<Request, Task<Response>>>();
        readonly List<KeyValuePair<string, Func<Request, Task<Response>>>> PrefixRoutes = new List<KeyValuePair<string, Func<Request, Task<Response>>>>();

        public readonly string BaseUrl;

        public HttpServer(int port)
        {
            if (port == 0)
            {
                port = FindFreePort();
            }
            BaseUrl = "http://127.0.0.1:" + port + "/";
            Listener.Prefixes.Add(BaseUrl);
        }

        static int FindFreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Route(string path, Func<Request, Task<Response>> handler)
        {
            Routes[path] = handler;
        }

        /// <summary>
        /// For paths that carry a value after the prefix, such as "/pvp/v1/victory/{ticket}".
        /// </summary>
        public void RoutePrefix(string pathPrefix, Func<Request, Task<Response>> handler)
        {
            PrefixRoutes.Add(new KeyValuePair<string, Func<Request, Task<Response>>>(pathPrefix.TrimEnd('/') + "/", handler));
        }

        public void Start()
        {
            Listener.Start();
            Task.Run(AcceptLoop);
        }

        async Task AcceptLoop()
        {
            while (Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await Listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!Listener.IsListening)
                {
                    return;
                }
                // Each request runs on its own, so a held poll does not hold up the others.
                _ = Task.Run(() => Handle(context));
            }
        }

        async Task Handle(HttpListenerContext context)
        {
            Response response;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = await reader.ReadToEndAsync().ConfigureAwait(false);
                }
                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Body = body,
                    Headers = name => context.Request.Headers[name],
                    Query = name => context.Request.QueryString[name]
                };
                var handler = FindHandler(request.Path);
                response = handler == null
                    ? Errors.Reply(404, Errors.UNKNOWN, "no endpoint " + request.Path)
                    : await handler(request).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                response = Errors.Reply(500, Errors.UNKNOWN, e.Message);
            }
            try
            {
                var bytes = response.Bytes ?? Encoding.UTF8.GetBytes(response.Body ?? string.Empty);
                context.Response.StatusCode = response.Status;
                context.Response.ContentType = response.Bytes != null ? "application/octet-stream" : "application/json";
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away; nothing to tell it.
            }
        }

        Func<Request, Task<Response>> FindHandler(string path)
        {
            Func<Request, Task<Response>> handler;
            if (Routes.TryGetValue(path, out handler))
            {
                return handler;
            }
            foreach (var route in PrefixRoutes)
            {
                if (path.StartsWith(route.Key, StringComparison.Ordinal) && path.Length > route.Key.Length)
                {
                    return route.Value;
                }
            }
            return null;
        }

        public void Dispose()
        {
            if (Listener.IsListening)
            {
                Listener.Stop();
            }
            Listener.Close();
        }
    }
}
