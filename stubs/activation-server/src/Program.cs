/*
 * Starts the refusing activation-server stand-in: ActivationServer.exe [--port N] (default 47801).
 * Runs until it is stopped (Ctrl+C or kill).
 */
using System;
using System.Threading;

namespace ActivationServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 47801;
            int i = Array.IndexOf(args, "--port");
            if (i >= 0 && i + 1 < args.Length)
            {
                port = int.Parse(args[i + 1]);
            }
            using (RefusingActivationServer server = new RefusingActivationServer(port, Console.Out))
            {
                Console.WriteLine("Activation stand-in on " + server.BaseUrl + " (refuses every activation)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
