/*
 * Stand-in for the activation server (activation.php and oldserialactivation.php). Listens on
 * 127.0.0.1 only and refuses every request with "error005: RegNameOrProductKeyInvalid"; it never
 * hands out an activation string. Tests start it in-process, Program starts it as a program.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ActivationServer
{
    public class RefusingActivationServer : IDisposable
    {
        public const string Refusal = "error005: RegNameOrProductKeyInvalid";

        private readonly HttpListener listener = new HttpListener();

        /// <param name="port">0 picks a free port</param>
        public RefusingActivationServer(int port = 0, TextWriter log = null)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            Log = log;
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public TextWriter Log { get; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                string path = context.Request.Url.AbsolutePath;
                bool known = path.EndsWith("/activation.php") || path.EndsWith("/oldserialactivation.php");
                byte[] body = Encoding.ASCII.GetBytes(known ? Refusal : "not found");
                context.Response.StatusCode = known ? 200 : 404;
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                Log?.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + context.Response.StatusCode);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
